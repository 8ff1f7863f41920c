/*
 * A pop-up action menu for one member. OnStart builds a background and six stacked buttons, then
 * applies whatever MemberItemVO setData stored earlier. setData picks which buttons are visible
 * from the viewer's rank and the member's post, and autoPos restacks the visible buttons so no
 * gaps remain. A button click sends a notification, opens a confirm dialog or opens the player
 * info view, and the menu hides itself after every click. onFrame also hides the menu when a mouse
 * press lands outside it.
 */
using System.Collections.Generic;

using UnityEngine;

namespace AssemblyCSharp
{
public class FactionMenu:BasePanel
{
	private Button upBtn;
	private Button downBtn;
	private Button lookInfoBtn;
	private Button flowerBtn;
	private Button leaveBtn;
	private Button addFriendBtn;
	private Button changeToLeager;
	private Button delBlackBtn;

	private UISprite bgImage;
	
	/// <summary>
	/// Set in OnStart to the button width.
	/// </summary>
	public int BG_WIDTH = 0;
	
	/// <summary>
	/// Set in OnStart from the button count.
	/// </summary>
	public int BG_HEIGHT = 0;
	
	private MemberItemVO vo;
	private int BTN_WIDTH = 110;
	private int BTN_HEIGHT = 40;
	
	/// <summary>
	/// Holds the buttons in the order they are created; autoPos and the height calculation depend
	/// on that order and count.
	/// </summary>
	private List<Button> buttonList;
	
	private string UP = "";
	private string DOWN = "";
	private string ADD_FRIEND = "";
	private string FLOWER = "";
	private string LEAVE = "";
	private string LOOK_INFO = "";
	private string CHANGE_TO_LEAGER = "";
	
	private UIPanel uiPanel;
	private RaycastHit hit;
	
	public int depth = 0;
	
	/// <summary>
	/// The localized captions are looked up once, at construction.
	/// </summary>
	public FactionMenu()
	{
		buttonList = new List<Button>();
		UP = LanUtil.getValue("100641");
		DOWN = LanUtil.getValue("100642");
		LOOK_INFO = LanUtil.getValue("100022");
		FLOWER = LanUtil.getValue("100643");
		LEAVE = LanUtil.getValue("100644");
		ADD_FRIEND = LanUtil.getValue("100020");
		CHANGE_TO_LEAGER = LanUtil.getValue("100645");
		
	}
	
	private bool isLoadFinish = false;
	
	/// <summary>
	/// Latch for onFrame. It is set on the first frame of a press and cleared only by setData or by
	/// a press on manBtn, so a single press is handled once.
	/// </summary>
	private bool isClick = false;
	
	protected override void OnStart()
	{
		
		uiPanel = this.gameObject.AddComponent<UIPanel>();
		this.gameObject.name = "FactionMenu";
		uiPanel.widgetsAreStatic = true;
		// Applies a depth that was given before the panel existed; setDepth only stores the value
		// while uiPanel is null.
		setDepth(depth);
		
		//---------
		
		if(bgImage == null)
		{
			bgImage = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", BTN_WIDTH/2, -81, null, null);
			bgImage.pivot = UIWidget.Pivot.Top;
            bgImage.gameObject.transform.localPosition = new Vector3(54f, 38f);
			bgImage.SetDimensions(121, 239);
			bgImage.depth = NGUITools.CalculateNextDepth(this.gameObject);//设置层级 bg的层级
		}
		
		if(upBtn == null)
		{
			upBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 54, 22);
			upBtn.setText(UP);
			// Buttons stack downward 41 units apart (height 40 plus 1), the same spacing autoPos
			// uses.
			upBtn.setLocation(BTN_WIDTH / 2, 0, 0);
			upBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
			upBtn.name = "upBtn";
			upBtn.onClick = onBtnClick;
			buttonList.Add(upBtn);
			upBtn.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
		}
		if(downBtn == null)
		{
			downBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 54, 22);
			downBtn.setText(DOWN);
			downBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT - 1, 0);
			downBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
			downBtn.name = "downBtn";
			downBtn.onClick = onBtnClick;
			buttonList.Add(downBtn);
			downBtn.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
			
		}
		if(lookInfoBtn == null)
		{
			lookInfoBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 54, 22);
			lookInfoBtn.setText(LOOK_INFO);
			lookInfoBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 2 - 2, 0);
			lookInfoBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
			lookInfoBtn.name = "lookInfoBtn";
			lookInfoBtn.onClick = onBtnClick;
			buttonList.Add(lookInfoBtn);
			lookInfoBtn.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
		}
		if(leaveBtn == null)
		{
			leaveBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 54, 22);
			leaveBtn.setText(LEAVE);
			leaveBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 3 - 3, 0);
			leaveBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
			leaveBtn.name = "leaveBtn";
			leaveBtn.onClick = onBtnClick;
			buttonList.Add(leaveBtn);
			leaveBtn.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
		}
		if(addFriendBtn == null)
		{
			addFriendBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 54, 22);
			addFriendBtn.setText(ADD_FRIEND);
			addFriendBtn.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 4 - 4, 0);
			addFriendBtn.setSize(BTN_WIDTH, BTN_HEIGHT);
			addFriendBtn.name = "addFriendBtn";
			addFriendBtn.onClick = onBtnClick;
			buttonList.Add(addFriendBtn);
			addFriendBtn.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
		}
		
		if(changeToLeager == null)
		{
			changeToLeager = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 54, 22);
			changeToLeager.setText(CHANGE_TO_LEAGER);
			changeToLeager.setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * 5 - 5, 0);
			changeToLeager.setSize(BTN_WIDTH, BTN_HEIGHT);
			changeToLeager.name = "changeToLeager";
			changeToLeager.onClick = onBtnClick;
			buttonList.Add(changeToLeager);
			changeToLeager.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
		}
		
		
		BG_WIDTH = BTN_WIDTH;
		// With six buttons: 40*6 + 40 + 6 = 286.
		BG_HEIGHT = BTN_HEIGHT*buttonList.Count + BTN_HEIGHT + buttonList.Count;
		
		isLoadFinish = true;
		
		// Replays data that arrived before loading finished, because setData returned early at
		// that point.
		setData(vo);
	}
	
	public void setDepth(int d)
	{
		depth = d;
		if(uiPanel!=null)uiPanel.depth = d;
	}
	/// <summary>
	/// Casts a ray 100 units from the UI camera through the pointer. A hit on the menu or one of
	/// its children returns with the latch still set. A hit on manBtn clears the latch and keeps
	/// the menu open. Any other hit hides the menu. A miss does nothing and leaves isClick set.
	/// </summary>
	public override void onFrame ()
	{

		if(Input.GetMouseButton(0)&&!isClick)
	    {
			isClick=true;
		  	Ray n_ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
	       
		 	if(Physics.Raycast(n_ray, out hit, 100f))
	        {		
				if(hit.collider != null && hit.transform.parent != null && hit.transform.parent.name == "FactionMenu")
				{
					return;
				}
				if(hit.collider != null && hit.collider.name == "FactionMenu")
				{
					return;
				}
				// "manBtn" is the name MemberManListItem gives its per-row button, so pressing one
				// of those buttons leaves the menu open.
				if(hit.collider.name == "manBtn")
				{
					isClick=false;
					return;
				}
				this.gameObject.SetActive(false);
			}
		}

	}
	private void onBtnClick(GameObject btn)
	{
		if(vo != null)
		{
			switch (btn.name)
			{
			// upBtn and downBtn send the same notification with the member id; they differ only in
			// which one setData makes visible.
			case "upBtn":
				AppFacade.getInstance().SendNotification("sfactionPostMan",vo.id);
				break;
			case "downBtn":
				AppFacade.getInstance().SendNotification("sfactionPostMan",vo.id);
				break;
			case "lookInfoBtn":
				OtherPlayerData.currentWantLookRoleID = vo.id;
				OtherPlayerData.lookType = 2;
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("otherPlayerInfo",0,0));
				break;
			case "flowerBtn":
				break;
			case "leaveBtn":
				// The confirm callbacks read vo at the moment of confirmation, so they act on
				// whichever member is set then.
				MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100646"),vo.name),leaveCallback,"",null,0,false,24,478,277);
				break;
			case "addFriendBtn":
				FriendUtil.addTo(vo.id,FriendUtil.TYPE_GOODFRIEND);
				break;
			case "changeToLeager":
				MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100647"),vo.name),changeCallback,"",null,0,false,24,478,277);
				break;
			}		
		}
		// Runs even when vo is null, so any button click closes the menu.
		this.gameObject.SetActive(false);
	}
	private void changeCallback()
	{
		AppFacade.getInstance().SendNotification("sfactionChangeToLeager",vo.id);
	}
	private void leaveCallback()
	{
		AppFacade.getInstance().SendNotification("sLeaveFaction",vo.id);
	}
	
	/// <summary>
	/// Stores vo and clears the click latch first; before OnStart finishes, storing is all that
	/// happens. For a leader viewer, an assistant-post member shows only down and a civilian shows
	/// only up. For an assistant viewer, up, down and changeToLeager are hidden and the background
	/// shrinks to 160 high. Visibility not set here carries over from earlier calls.
	/// </summary>
	public override void setData(object data)
	{
		vo = data as MemberItemVO;
		
		isClick=false;
		
		if(!isLoadFinish)return;
		
		if(vo != null)
		{
			if(FactionUtil.isLeader())
			{
				if(vo.post == FactionUtil.ASSISTANT_LEADER_TYPE)
				{
					downBtn.gameObject.SetActive(true);
					upBtn.gameObject.SetActive(false);
				}else if(vo.post == FactionUtil.CIVILIAN_TYPE)
				{
					downBtn.gameObject.SetActive(false);
					upBtn.gameObject.SetActive(true);
				}
			}else if(FactionUtil.isAssistant())
			{
				downBtn.gameObject.SetActive(false);
				upBtn.gameObject.SetActive(false);
				changeToLeager.gameObject.SetActive(false);
				this.bgImage.SetDimensions(121, 160);
			}
		}
		autoPos();
	}
	
	/// <summary>
	/// Example: with up, down and changeToLeager hidden, lookInfo lands at y 0, leave at -41 and
	/// addFriend at -82. setNormalState resets each visible button's visual state.
	/// </summary>
	private void autoPos()
	{
		int m = 0;
		for (int i = 0; i < buttonList.Count; i++) {
			if(NGUITools.GetActive(this.buttonList[i].gameObject))
			{
				this.buttonList[i].setLocation(BTN_WIDTH / 2, -BTN_HEIGHT * m - m, 0);
				this.buttonList[i].setNormalState();
				m++;
			}
		}
	}
}
}
