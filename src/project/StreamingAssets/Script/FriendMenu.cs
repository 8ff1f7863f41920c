/*
 * Shows a vertical pop-up list of action buttons for one player entry and carries out the chosen
 * action through AppFacade notifications or static helpers. OnStart builds the panel, the
 * background and nine buttons in a fixed order that buttonList keeps. setData then picks which
 * buttons show from the FriendVO's priority, and autoPos restacks only the visible ones and
 * resizes the background to fit. Data passed in before OnStart is held in vo and applied when
 * OnStart ends, because setData returns early until isLoadFinish is set. A click on any button
 * hides the whole menu, and so does a press that the raycast in onFrame finds outside it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class FriendMenu:BasePanel
	{
	    /// <summary>
	    /// Both are overwritten at the end of OnStart: the width becomes BTN_WIDTH (112) and the
	    /// height becomes 45 * 5 + 45 + 5 = 275.
	    /// </summary>
	    public int BG_WIDTH = 130;
	    public int BG_HEIGHT = 0;
	    private Button chatPrivateBtn;
	    private Button teamBtn;
	    private Button addFriendBtn;
	    private Button delFriendBtn;
	    private Button emailBtn;
	    private Button checkInfoBtn;
	    private Button addBlackBtn;
	    private Button delBlackBtn;
	    private Button goBtn;
        /// <summary>
        /// Size given to every button; each row in the stack takes BTN_HEIGHT plus a 5-unit gap, so
        /// rows are 50 units apart.
        /// </summary>
        private int BTN_WIDTH = 112;
        private int BTN_HEIGHT = 45;
        private UISprite bgImage;
        private UIPanel container = null;
        private UIPanel uiPanel = null;
        private FriendVO vo;
        /// <summary>
        /// Localized captions, filled by the constructor from LanUtil keys and applied to the
        /// buttons in OnStart.
        /// </summary>
        private string CHAT_PRIVATE = "";
        private string TEAM = "";
        private string ADD_FRIEND = "";
        private string EMAIL = "";
        private string CHECK_INFO = "";
        private string ADD_BLACK = "";
        private string DEL_FRIEND = "";
        private string DEL_BLACK = "";
        /// <summary>
        /// Buttons in creation order. autoPos stacks the visible ones in this order, so this order
        /// decides their order on screen.
        /// </summary>
        private List<Button> buttonList;
        /// <summary>
        /// Filled by the raycast in onFrame and read right after it.
        /// </summary>
        private RaycastHit hit;
	    /// <summary>
	    /// Kept so that a depth set before OnStart can still reach the UIPanel once OnStart creates
	    /// it.
	    /// </summary>
	    public int depth = 0;
	    /// <summary>
	    /// Stays false until OnStart has created every button; setData touches the buttons only
	    /// after that.
	    /// </summary>
	    private bool isLoadFinish = false;
        /// <summary>
        /// Set by the first left press that onFrame sees and cleared by setData, so the
        /// outside-click check runs once for each setData call.
        /// </summary>
        private bool isClick = false;

	    public FriendMenu()
	    {
	        buttonList = new List<Button>();

	        CHAT_PRIVATE = LanUtil.getValue("100018");
	        TEAM = LanUtil.getValue("100019");
	        ADD_FRIEND = LanUtil.getValue("100020");
	        EMAIL = LanUtil.getValue("100021");
	        CHECK_INFO = LanUtil.getValue("100022");
	        ADD_BLACK = LanUtil.getValue("100023");
	        DEL_FRIEND = LanUtil.getValue("100024");
	        DEL_BLACK = LanUtil.getValue("100025");
	    }

	    /// <summary>
	    /// Stores the depth, and applies it to the panel only if the panel exists. OnStart calls
	    /// this again, so a value set earlier still takes effect.
	    /// </summary>
	    public void setDepth(int d)
	    {
	        this.depth = d;
	        if (uiPanel != null) uiPanel.depth = d;
	    }
	    protected override void OnStart()
	    {
	        // The menu gets its own UIPanel, so its depth can be set on its own through setDepth.
	        uiPanel = this.gameObject.AddComponent<UIPanel>();
	        uiPanel.widgetsAreStatic = true;
	        gameObject.name = "FriendMenu";
            setDepth(depth);
            // Each widget is created behind a null check, so calling OnStart again does not create
            // duplicates or add buttons to buttonList twice.
            if (bgImage == null)
            {
                bgImage = UICreate.createUISprite(gameObject, "defaultBaseboard6", BTN_WIDTH / 2, -100, null, null);
                bgImage.depth = NGUITools.CalculateNextDepth(gameObject);
            }
	        if (chatPrivateBtn == null)
	        {
	            // The location set here is only a starting point. autoPos moves every visible
	            // button again each time setData runs.
	            chatPrivateBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            chatPrivateBtn.setText(CHAT_PRIVATE);
	            chatPrivateBtn.setLocation(BTN_WIDTH / 2, 0, 0);
	            chatPrivateBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            chatPrivateBtn.name = "chatPrivateBtn";
	            chatPrivateBtn.onClick = onBtnClick;
                chatPrivateBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                chatPrivateBtn.spaceX = 0;
                buttonList.Add(chatPrivateBtn);
	        }

	        if (teamBtn == null)
	        {
	            teamBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            teamBtn.setText(TEAM);
	            teamBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT - 5, 0);
	            teamBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            teamBtn.name = "teamBtn";
	            teamBtn.onClick = onBtnClick;
                teamBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                teamBtn.spaceX = 0;
                buttonList.Add(teamBtn);
	        }

	        if (addFriendBtn == null)
	        {
	            addFriendBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            addFriendBtn.setText(ADD_FRIEND);
	            addFriendBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 2 - 10, 0);
	            addFriendBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            addFriendBtn.name = "addFriendBtn";
	            addFriendBtn.onClick = onBtnClick;
                addFriendBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                addFriendBtn.spaceX = 0;
                buttonList.Add(addFriendBtn);
	        }

	        if (delFriendBtn == null)
	        {
	            delFriendBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            delFriendBtn.setText(DEL_FRIEND);
	            delFriendBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 2 - 10, 0);
	            delFriendBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            delFriendBtn.name = "delFriendBtn";
	            delFriendBtn.onClick = onBtnClick;
                delFriendBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                delFriendBtn.spaceX = 0;
                buttonList.Add(delFriendBtn);
	        }

	        if (emailBtn == null)
	        {
	            emailBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            emailBtn.setText(EMAIL);
	            emailBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 3 - 15, 0);
	            emailBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            emailBtn.name = "emailBtn";
	            emailBtn.onClick = onBtnClick;
                emailBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                emailBtn.spaceX = 0;
                buttonList.Add(emailBtn);
	        }

	        if (checkInfoBtn == null)
	        {
	            checkInfoBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            checkInfoBtn.setText(CHECK_INFO);
	            checkInfoBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 4 - 20, 0);
	            checkInfoBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            checkInfoBtn.name = "checkInfoBtn";
	            checkInfoBtn.onClick = onBtnClick;
                checkInfoBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                checkInfoBtn.spaceX = 0;
                buttonList.Add(checkInfoBtn);
	        }

	        if (addBlackBtn == null)
	        {
	            addBlackBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            addBlackBtn.setText(ADD_BLACK);
	            addBlackBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 5 - 25, 0);
	            addBlackBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            addBlackBtn.name = "addBlackBtn";
	            addBlackBtn.onClick = onBtnClick;
                addBlackBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                addBlackBtn.spaceX = 0;
                buttonList.Add(addBlackBtn);
	        }

	        if (delBlackBtn == null)
	        {
	            delBlackBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
	            // Only this button uses font size 20 instead of the size passed to createButton.
	            delBlackBtn.FontSize = 20;
	            delBlackBtn.setText(DEL_BLACK);
	            delBlackBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 5 - 5, 0);
	            delBlackBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
	            delBlackBtn.name = "delBlackBtn";
	            delBlackBtn.onClick = onBtnClick;
                delBlackBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                delBlackBtn.spaceX = 0;
                buttonList.Add(delBlackBtn);
	        }
            if (goBtn == null)
            {
                goBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
                // The go button's caption key is read here rather than in the constructor.
                goBtn.setText(LanUtil.getValue("100072"));
                goBtn.setLocation(BTN_WIDTH/2, -BTN_HEIGHT*5 - 5, 0);
                goBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
                goBtn.name = "goBtn";
                goBtn.onClick = onBtnClick;
                goBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
                goBtn.spaceX = 0;
                buttonList.Add(goBtn);
            }
	        // Runs after all buttons exist; BG_HEIGHT = 45 * 5 + 45 + 5 = 275.
	        BG_WIDTH = BTN_WIDTH;
            BG_HEIGHT = BTN_HEIGHT * 5 + BTN_HEIGHT + 5;
	        // The flag must be set before setData, otherwise setData returns early. This call
	        // applies any vo stored by an earlier setData.
	        isLoadFinish = true;
	        setData(vo);
	    }

	    /// <summary>
	    /// Picks the action by GameObject name, matching the names given in OnStart. The menu is
	    /// hidden afterwards in every case, even when vo is null and nothing runs.
	    /// </summary>
	    private void onBtnClick(GameObject btn)
	    {
	        if (vo != null)
	        {
	            switch (btn.name)
	            {
	                case "chatPrivateBtn":
	                    // Opens the friend module with index 0 first, then the private chat with
	                    // the entry's id, as a string, and name.
	                    AppFacade.getInstance()
	                        .SendNotification("menuOpen", new ModuleParam("friend", 0, MenuShowIn.MAIN, null));
	                    PrivateChatVO pvo = new PrivateChatVO();
	                    pvo.roleID = vo.id.ToString();
	                    pvo.roleName = vo.name;
	                    AppFacade.getInstance().SendNotification("chatOpenPrivtae", pvo);
	                    break;
	                case "teamBtn":
	                    TeamUtil.createTeam(vo.id);
	                    break;
	                case "addFriendBtn":
	                    FriendUtil.addTo(vo.id, FriendUtil.TYPE_GOODFRIEND);
	                    break;
	                case "delFriendBtn":
	                    // The delete notification takes a list of ids, so the single id is wrapped
	                    // in a one-item list.
	                    List<long> roleids = new List<long>();
	                    roleids.Add(vo.id);
	                    AppFacade.getInstance().SendNotification("sDelFriend", roleids);
	                    break;
	                case "emailBtn":
	                    // The recipient name goes into a static field before writeMail opens, so
	                    // the mail pane can pick it up.
	                    WriteMailPane.sendNameStr = vo.name;
	                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("writeMail"));
	                    break;
	                case "checkInfoBtn":
	                    // The target id and lookType 2 are set in static fields before
	                    // otherPlayerInfo opens. The friend window's button list is hidden first
	                    // if that window exists.
	                    OtherPlayerData.currentWantLookRoleID = vo.id;
	                    OtherPlayerData.lookType = 2;

	                    if (FriendWindow.instance) FriendWindow.instance.SetButtonListShow(false);

	                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo"));
	                    break;
	                case "addBlackBtn":
	                    FriendUtil.addTo(vo.id, FriendUtil.TYPE_BLACK);
	                    break;
	                case "delBlackBtn":
	                    List<long> bids = new List<long>();
	                    bids.Add(vo.id);
	                    AppFacade.getInstance().SendNotification("sDelBlack", bids);
	                    break;
	                case "goBtn":
	                    // In the foes window, sGoToFoe is sent only when the target is online;
	                    // otherwise an alert with key 100078 is shown. In any other window, the
	                    // player is routed to the entry's stored position and scene.
	                    if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FOES_WINDOW)
	                    {
	                        if (vo.isOnline)
	                        {
	                            AppFacade.getInstance().SendNotification("sGoToFoe", vo.id);
	                        }
	                        else
	                        {
	                            OperateAlert.getInstance().show(LanUtil.getValue("100078"));
	                        }
	                    }
	                    else
	                    {
	                        // HookControl is stopped before the route to the entry's posX/posY in
	                        // sceneId is stored in WorldMapUtil.endPoint and started.
	                        HookControl.Instance.Stop();
	                        WorldMapUtil.endPoint = new AutoRouteVO
	                        {
	                            absolute = new Vector2(vo.posX, vo.posY),
	                            sceneId = vo.sceneId
	                        };
	                        WorldMapUtil.moveTo(WorldMapUtil.endPoint, false);
	                        // Then the friend module is opened with index -1.
	                        AppFacade.getInstance()
	                            .SendNotification("menuOpen", new ModuleParam("friend", -1, MenuShowIn.MAIN, null));
	                    }

	                    break;
	            }
	        }
	        gameObject.SetActive(false);
	    }

		/// <summary>
		/// Only the first left press after a setData is checked. It casts a 100-unit ray from the
		/// UI camera through the mouse position. If the ray hits nothing, the menu stays open and
		/// is not checked again until the next setData.
		/// </summary>
		public override void onFrame ()
		{
			if (Input.GetMouseButton(0)&&!isClick)
			{
                isClick = true;
				Ray ray=UICamera.mainCamera.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast(ray,out hit, 100f))
				{
					// A hit counts as inside when the collider's parent is named FriendMenu (the
					// name OnStart gives this object) or the collider itself is. Because && binds
					// tighter than ||, the parent null check guards only the parent-name test.
					if(hit.collider!=null&&(hit.transform.parent!=null&&hit.transform.parent.name=="FriendMenu"
                        ||hit.collider.name == "FriendMenu"))
                    {

                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }
				}
			}
		}
        /// <summary>
        /// Anything that is not a FriendVO turns vo into null. In that case, and for a priority
        /// outside 1–6, the buttons keep their earlier visibility, and only the mail rule and
        /// autoPos run.
        /// </summary>
        public override void setData(object data)
        {
            vo = data as FriendVO;
            isClick = false;
            if (!isLoadFinish) return;
            if (vo != null)
            {
                // Visible counts per priority: 1 and 2 show six buttons, 6 shows five, and 3, 4
                // and 5 show two each. checkInfoBtn is shown in all of them.
                if (vo.priority == 1)
                {
                    chatPrivateBtn.gameObject.SetActive(true);
                    teamBtn.gameObject.SetActive(true);
                    addFriendBtn.gameObject.SetActive(false);
                    delFriendBtn.gameObject.SetActive(true);
                    emailBtn.gameObject.SetActive(true);
                    checkInfoBtn.gameObject.SetActive(true);
                    addBlackBtn.gameObject.SetActive(true);
                    delBlackBtn.gameObject.SetActive(false);
                    goBtn.gameObject.SetActive(false);
                }
                else if (vo.priority == 2)
                {
                    chatPrivateBtn.gameObject.SetActive(true);
                    teamBtn.gameObject.SetActive(true);
                    addFriendBtn.gameObject.SetActive(true);
                    delFriendBtn.gameObject.SetActive(false);
                    emailBtn.gameObject.SetActive(true);
                    checkInfoBtn.gameObject.SetActive(true);
                    addBlackBtn.gameObject.SetActive(true);
                    delBlackBtn.gameObject.SetActive(false);
                    goBtn.gameObject.SetActive(false);
                }
                else if (vo.priority == 3)
                {
                    chatPrivateBtn.gameObject.SetActive(false);
                    teamBtn.gameObject.SetActive(false);
                    addFriendBtn.gameObject.SetActive(false);
                    delFriendBtn.gameObject.SetActive(false);
                    emailBtn.gameObject.SetActive(false);
                    checkInfoBtn.gameObject.SetActive(true);
                    addBlackBtn.gameObject.SetActive(false);
                    delBlackBtn.gameObject.SetActive(true);
                    goBtn.gameObject.SetActive(false);
                }
                else if (vo.priority == 4)
                {
                    chatPrivateBtn.gameObject.SetActive(false);
                    teamBtn.gameObject.SetActive(false);
                    addFriendBtn.gameObject.SetActive(true);
                    delFriendBtn.gameObject.SetActive(false);
                    emailBtn.gameObject.SetActive(false);
                    checkInfoBtn.gameObject.SetActive(true);
                    addBlackBtn.gameObject.SetActive(false);
                    delBlackBtn.gameObject.SetActive(false);
                    goBtn.gameObject.SetActive(false);
                }
                else if (vo.priority == 5)
                {
                    chatPrivateBtn.gameObject.SetActive(false);
                    teamBtn.gameObject.SetActive(false);
                    addFriendBtn.gameObject.SetActive(false);
                    delFriendBtn.gameObject.SetActive(false);
                    emailBtn.gameObject.SetActive(false);
                    checkInfoBtn.gameObject.SetActive(true);
                    addBlackBtn.gameObject.SetActive(false);
                    delBlackBtn.gameObject.SetActive(false);
                    goBtn.gameObject.SetActive(true);
                }
                else if (vo.priority == 6)
                {
                    chatPrivateBtn.gameObject.SetActive(true);
                    teamBtn.gameObject.SetActive(true);
                    addFriendBtn.gameObject.SetActive(true);
                    delFriendBtn.gameObject.SetActive(false);
                    emailBtn.gameObject.SetActive(false);
                    checkInfoBtn.gameObject.SetActive(true);
                    addBlackBtn.gameObject.SetActive(false);
                    delBlackBtn.gameObject.SetActive(false);
                    goBtn.gameObject.SetActive(true);
                }
            }
            // Applied after the priority table, so when mail is closed the email button is hidden
            // whatever the priority says.
            if (!MainWinUtil.isOpenMail)
                emailBtn.gameObject.SetActive(false);

            autoPos();
        }
        /// <summary>
        /// Each visible button goes to y = -(45 * index + 5 * index) = -50 * index. With priority
        /// 3, checkInfo lands at 0 and delBlack at -50.
        /// </summary>
        private void autoPos()
        {
           int index= 0;
            for (int i = 0; i < buttonList.Count; i++)
            {
                if (NGUITools.GetActive(buttonList[i].gameObject))
                {
                    buttonList[i].setLocation(BTN_WIDTH/2, -BTN_HEIGHT * index-index*5, 0);
                    index++;
                }
            }
            // Six and five rows have fixed background sizes. Any other count uses height 360 *
            // index / 6 in integer math at y -22, so two rows give 120 and zero rows give 0.
            if (index == 6)
            {
                bgImage.transform.localPosition = new Vector3(BTN_WIDTH/2, -125, 0);
                bgImage.SetDimensions(130, 326);
            }
            else if (index == 5)
            {
                bgImage.transform.localPosition = new Vector3(BTN_WIDTH / 2, -99, 0);
                bgImage.SetDimensions(130, 278);
            }
            else
            {

                bgImage.transform.localPosition = new Vector3(BTN_WIDTH / 2, -22, 0);
                bgImage.SetDimensions(130, 360 * index / 6);
            }
            // The scale is reset to one after resizing so the sprite's dimensions apply unscaled.
            bgImage.transform.localScale = new Vector3(1, 1, 1);
        }
	}
}
