/*
 * Builds a tab panel that shows the local player and up to two other group members from a
 * Proto50101702 message, with their emotion values, a level-based title image, an editable oath
 * and action buttons. init picks one of two layouts from SwornUtil.isSworned and builds it only
 * once. setData stores the message, and setUIData fills the labels once both the layout and the
 * data exist, so either call may come first. Clicks are routed by GameObject name through
 * onBtnClick, and most actions end as AppFacade notifications. Some actions first pass through
 * MyAlert confirmations whose callbacks send the notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;

public class SwornPanel : MonoBehaviour, ITabbed
{
	/// <summary>
	/// Set once init has built a layout; setUIData does nothing until it is true, and init never
	/// builds a second time.
	/// </summary>
	private bool isCreate;
	
	/// <summary>
	/// Last message passed to setData; setUIData removes the entry whose role id matches the local
	/// player, so indexes 0 and 1 are read as the other members.
	/// </summary>
	private Proto.Proto50101702 data;
	
	/// <summary>
	/// Each atlas background made by this panel is appended here, including the title image added
	/// by setTitleSpriteName.
	/// </summary>
	public List<UIAtlasSimpleBg> cleanList;
	
	private UILabel lblEmotionValue;
	
	private UILabel lblEmotionValue1;
	
	private UILabel lblEmotionValue2;
	
	private UILabel lblRoleInfo1;
	
	private UILabel lblRoleInfo2;
	
	private UILabel lblRoleInfo3;
	
	private UISprite cellbb;
	
	private UISprite headIcon2;
	
	private UISprite headIcon3;
	
	private TextArea contentInput;
	
	private UIAtlasSimpleBg title;
	
	private CheckBox checkBox;
	
	private Button btnGiveWine1;
	
	private Button btnGiveWine2;
	
	/// <summary>
	/// Maps the lowest level of each band to a title sprite; setUIData reads the keys and values by
	/// position in the order they were added.
	/// </summary>
	private Dictionary<int,string> titleConfig;
	
	public SwornPanel()
	{
		this.isCreate = false;
		this.cleanList = new List<UIAtlasSimpleBg>();
		// Keys go in ascending order because the lookup compares each key with the next one;
		// levels 19 and 20 share title8.
		Dictionary<int,string> config = new Dictionary<int,string>();
		config.Add(1, "title1");
		config.Add(3, "title2");
		config.Add(6, "title3");
		config.Add(9, "title4");
		config.Add(12, "title5");
		config.Add(15, "title6");
		config.Add(18, "title7");
		config.Add(19, "title8");
		config.Add(20, "title8");
		this.titleConfig = config;
		return;
	}
	
	public void init()
	{
		// The notification is sent on every init call while sworned, not only on the first build.
		if (SwornUtil.isSworned)
		{
			AppFacade.getInstance().SendNotification("sOpenSwornPanel");
		}
		// Which layout is built is fixed by isSworned at the first call; setUIData runs here as
		// well as in setData so that whichever happens last fills the labels.
		if (!this.isCreate)
		{
			if (SwornUtil.isSworned)
			{
				this.createUI();
			}
			else
			{
				this.createAnotherUI();
			}
			this.isCreate = true;
			this.setUIData();
		}
		return;
	}
	
	protected void createUI()
	{
		UILabel lblRole;
		UISprite sprHead;
		string spriteName;
		BoxCollider collider;
		UIAtlasSimpleBg titleBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sworn", "title_bg", "uiatlas"), 196, -108, 1, 1, 0);
		titleBg.depth = 1;
		this.cleanList.Add(titleBg);
		UILabel lblOath = UICreate.createLabel(base.gameObject, "结义誓言", 191, -288, 100, 30, 20);
		lblOath.pivot = UIWidget.Pivot.Center;
		lblOath.transform.localPosition = new Vector2(191f, -288f);
		lblOath.effectStyle = UILabel.Effect.Outline;
		lblOath.effectColor = new Color(0.19607843f, 0.19607843f, 0.19607843f);
		lblOath.depth = 2;
		UIAtlasSimpleBg rule = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sworn", "rule", "uiatlas"), 870, -428, 1, 1, 0);
		rule.depth = 1;
		this.cleanList.Add(rule);
		((BoxCollider)rule.gameObject.AddComponent(typeof(BoxCollider))).size = new Vector3((rule.width + 10), (rule.height + 10), 0f);
		UIEventListener.Get(rule.gameObject).onClick = this.onBtnClick;
		UIAtlasSimpleBg friendBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sworn", "friend_bg", "uiatlas"), 728, -194, 1, 1, 0);
		friendBg.depth = 4;
		this.cleanList.Add(friendBg);
		// Shows brother_list[0].emotion, centred on the first friend background.
		this.lblEmotionValue1 = UICreate.createLabel(friendBg.gameObject, "", 0, 0, 100, 30, 20);
		this.lblEmotionValue1.effectStyle = UILabel.Effect.None;
		this.lblEmotionValue1.pivot = UIWidget.Pivot.Center;
		this.lblEmotionValue1.transform.localPosition = new Vector3(2f, -28f);
		this.lblEmotionValue1.depth = 5;
		UISprite oathBg = UICreate.createUISprite(lblOath.gameObject, "titleBg6", 0f, 0f, null, null);
		oathBg.SetDimensions(350, 33);
		oathBg.depth = 1;
		// lblRole is right-aligned and lblEmotionValue left-aligned on the same point with the
		// same line spacing, so each caption meets its value (level, total emotion, amount needed)
		// at x 207.
		lblRole = UICreate.createLabel(base.gameObject, LanUtil.getValue(110706), 0, 0, 100, 30, 20);
		lblRole.pivot = UIWidget.Pivot.TopRight;
		lblRole.transform.localPosition = new Vector3(207f, -187f);
		lblRole.depth = 1;
		lblRole.name = "lblFriendship";
		lblRole.effectStyle = UILabel.Effect.None;
		lblRole.spacingY = 7;
		this.lblEmotionValue = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.lblEmotionValue.pivot = UIWidget.Pivot.TopLeft;
		this.lblEmotionValue.transform.localPosition = new Vector3(207f, -187f);
		this.lblEmotionValue.depth = 1;
		this.lblEmotionValue.name = "lblFriendshipValue";
		this.lblEmotionValue.effectStyle = UILabel.Effect.None;
		this.lblEmotionValue.spacingY = 7;
		this.lblEmotionValue.color = new Color32(37, 41, 34, 255);
		// Each button's name is the key onBtnClick switches on, so renaming one disconnects its
		// handler.
		Button btnEmotionProp = UICreate.createButton(base.gameObject, LanUtil.getValue(110707), 337, -237, 125, 54, 22);
		btnEmotionProp.name = "btnEmotionProp";
		btnEmotionProp.onClick = this.onBtnClick;
		btnEmotionProp.setSize(105, 50);
		btnEmotionProp.setDepth(5);
		btnEmotionProp.FontSize = 20;
		Button btnSetOath = UICreate.createButton(base.gameObject, LanUtil.getValue(110708), 192, -417, 125, 54, 22);
		btnSetOath.name = "btnSetOath";
		btnSetOath.onClick = this.onBtnClick;
		btnSetOath.setSize(105, 50);
		btnSetOath.setDepth(5);
		btnSetOath.FontSize = 20;
		Button btnPartCompany = UICreate.createButton(base.gameObject, LanUtil.getValue(110709), 840, -74, 125, 54, 22);
		btnPartCompany.name = "btnPartCompany";
		btnPartCompany.onClick = this.onBtnClick;
		btnPartCompany.setSize(105, 50);
		btnPartCompany.setDepth(5);
		btnPartCompany.FontSize = 20;
		this.btnGiveWine1 = UICreate.createButton(base.gameObject, LanUtil.getValue(110710), 840, -198, 125, 54, 22);
		this.btnGiveWine1.name = "btnGiveWine1";
		this.btnGiveWine1.onClick = this.onBtnClick;
		this.btnGiveWine1.setSize(105, 50);
		this.btnGiveWine1.setDepth(5);
		this.btnGiveWine1.FontSize = 20;
		// Continuous clicking lets a held press send repeated gifts once the confirmation is
		// switched off; onBtnClick stops it whenever a confirmation is shown.
		this.btnGiveWine1.isCanContinueClick = true;
		Button btnEasyFormTeam = UICreate.createButton(base.gameObject, LanUtil.getValue(110711), 658, -417, 125, 54, 22);
		btnEasyFormTeam.name = "btnEasyFormTeam";
		btnEasyFormTeam.onClick = this.onBtnClick;
		btnEasyFormTeam.setSize(105, 50);
		btnEasyFormTeam.setDepth(5);
		btnEasyFormTeam.FontSize = 20;
		UISprite baseboard = UICreate.createUISprite(base.gameObject, "defaultBaseboard1", 657f, -193f, null, null);
		baseboard.SetDimensions(517, 369);
		baseboard.depth = 1;
		UISprite flower = UICreate.createUISprite(baseboard.gameObject, "flowerDecorate0", 0f, 0f, null, null);
		flower.SetDimensions(84, 46);
		// Puts the flower in the top-left corner: for the 517x369 board and 84x46 flower, integer
		// division gives x = -258 + 42 = -216 and y = 184 - 23 = 161; the -1 scale mirrors it.
		flower.transform.localPosition = new Vector2(baseboard.width / -2 + flower.width / 2, baseboard.height / 2 - flower.height / 2);
		flower.transform.localScale = new Vector2(-1f, -1f);
		flower.depth = baseboard.depth;
		flower = UICreate.createUISprite(baseboard.gameObject, "flowerDecorate0", 0f, 0f, null, null);
		flower.SetDimensions(84, 46);
		// The second flower goes in the opposite, bottom-right corner and is not mirrored.
		flower.transform.localPosition = new Vector2(baseboard.width / 2 - flower.width / 2, baseboard.height / -2 + flower.height / 2);
		flower.depth = baseboard.depth;
		// cellbb is reassigned for each of the three row backgrounds; only the third row is kept,
		// and it stays hidden until setUIData finds a second member.
		this.cellbb = UICreate.createUISprite(base.gameObject, "defaultBaseboard6", 657f, -72f, null, null);
		this.cellbb.SetDimensions(499, 94);
		this.cellbb.depth = 2;
		this.cellbb = UICreate.createUISprite(base.gameObject, "defaultBaseboard6", 657f, -194f, null, null);
		this.cellbb.SetDimensions(499, 94);
		this.cellbb.depth = 2;
		this.cellbb = UICreate.createUISprite(base.gameObject, "defaultBaseboard6", 657f, -316f, null, null);
		this.cellbb.SetDimensions(499, 94);
		this.cellbb.depth = 2;
		this.cellbb.gameObject.SetActive(false);
		// This friend background and the controls after it are children of the hidden third row,
		// so they appear together with it.
		friendBg = UICreate.createUIAtlasSimpleBg(this.cellbb.gameObject, UrlManager.ModuleAtlasPath("sworn", "friend_bg", "uiatlas"), 71, 0, 1, 1, 0);
		friendBg.depth = 4;
		this.cleanList.Add(friendBg);
		this.btnGiveWine2 = UICreate.createButton(this.cellbb.gameObject, LanUtil.getValue(110710), 183, -1, 125, 54, 22);
		this.btnGiveWine2.name = "btnGiveWine2";
		this.btnGiveWine2.onClick = this.onBtnClick;
		this.btnGiveWine2.setSize(105, 50);
		this.btnGiveWine2.setDepth(5);
		this.btnGiveWine2.FontSize = 20;
		this.btnGiveWine2.isCanContinueClick = true;
		this.lblRoleInfo3 = UICreate.createLabel(this.cellbb.gameObject, "", -144, -7, 100, 30, 20);
		this.lblRoleInfo3.effectStyle = UILabel.Effect.None;
		this.lblRoleInfo3.spacingY = 10;
		this.lblRoleInfo3.depth = 4;
		this.headIcon3 = UICreate.createUISprite(this.cellbb.gameObject, "u0_f", -205f, 0f, null, null);
		this.headIcon3.name = "headIcon3";
		this.headIcon3.SetDimensions(75, 76);
		this.headIcon3.depth = 4;
		// Each head icon gets a collider sized to its sprite and routes to lookPlayerInfo, which
		// tells the icons apart by their names.
		collider = (BoxCollider)this.headIcon3.gameObject.AddComponent(typeof(BoxCollider));
		collider.size = new Vector3(this.headIcon3.width, this.headIcon3.height, 0f);
		UIEventListener.Get(collider.gameObject).onClick = this.lookPlayerInfo;
		this.lblEmotionValue2 = UICreate.createLabel(friendBg.gameObject, "", 0, 0, 100, 30, 20);
		this.lblEmotionValue2.effectStyle = UILabel.Effect.None;
		this.lblEmotionValue2.pivot = UIWidget.Pivot.Center;
		this.lblEmotionValue2.transform.localPosition = new Vector3(2f, -28f);
		this.lblEmotionValue2.depth = 5;
		UISprite cutoffRule = UICreate.createUISprite(base.gameObject, "cutoffRule2", 657f, -133f, null, null);
		cutoffRule.SetDimensions(506, 3);
		cutoffRule.depth = 2;
		cutoffRule = UICreate.createUISprite(base.gameObject, "cutoffRule2", 657f, -256f, null, null);
		cutoffRule.SetDimensions(506, 3);
		cutoffRule.depth = 2;
		// Head sprites are named from career minus one, so career 1 gives "u0_f"; headIcon2 starts
		// with the player's sprite and stays hidden until setUIData sets the member's.
		spriteName = "u" + (PlayerData.getInstance().data.career - 1) + "_f";
		sprHead = UICreate.createUISprite(base.gameObject, spriteName, 452f, -72f, null, null);
		sprHead.name = "headIcon1";
		sprHead.SetDimensions(75, 76);
		sprHead.depth = 4;
		collider = (BoxCollider)sprHead.gameObject.AddComponent(typeof(BoxCollider));
		collider.size = new Vector3(sprHead.width, sprHead.height, 0f);
		UIEventListener.Get(collider.gameObject).onClick = this.lookPlayerInfo;
		this.headIcon2 = UICreate.createUISprite(base.gameObject, spriteName, 452f, -194f, null, null);
		this.headIcon2.name = "headIcon2";
		this.headIcon2.SetDimensions(75, 76);
		this.headIcon2.depth = 4;
		this.headIcon2.gameObject.SetActive(false);
		collider = (BoxCollider)this.headIcon2.gameObject.AddComponent(typeof(BoxCollider));
		collider.size = new Vector3(this.headIcon2.width, this.headIcon2.height, 0f);
		UIEventListener.Get(collider.gameObject).onClick = this.lookPlayerInfo;
		this.lblRoleInfo1 = UICreate.createLabel(base.gameObject, "", 513, -78, 100, 30, 20);
		this.lblRoleInfo1.effectStyle = UILabel.Effect.None;
		this.lblRoleInfo1.spacingY = 10;
		this.lblRoleInfo1.depth = 4;
		this.lblRoleInfo1.effectStyle = UILabel.Effect.None;
		this.lblRoleInfo1.color = Color.black;
		// The player's own row is written here once; setUIData does not touch it.
		string roleInfo = LanUtil.getValue(101411) + "：" + PlayerData.getInstance().data.nickname;
		roleInfo = roleInfo + "\n" + LanUtil.getValue(100546);
		int level = PlayerData.getInstance().data.lvl;
		// Levels up to 1000 print as the number plus a suffix; above that the format receives
		// level / 1000 and level % 1000, so 2035 passes 2 and 35.
		roleInfo = level <= 1000 ? (roleInfo + (level + LanUtil.getValue(105469))) : (roleInfo + string.Format(LanUtil.getValue(110215), level / 1000, level % 1000));
		this.lblRoleInfo1.text = roleInfo;
		this.lblRoleInfo2 = UICreate.createLabel(base.gameObject, "", 513, -199, 100, 30, 20);
		this.lblRoleInfo2.effectStyle = UILabel.Effect.None;
		this.lblRoleInfo2.spacingY = 10;
		this.lblRoleInfo2.depth = 4;
		this.lblRoleInfo2.effectStyle = UILabel.Effect.None;
		this.lblRoleInfo2.color = Color.black;
		// Oath input limited to 120 bytes and two lines, growing in height; onTextChange adds a
		// further weighted length cap.
		this.contentInput = UICreate.createArea(base.gameObject, 0, 0, 100, 30);
		this.contentInput.styleName = "SwornInput";
		this.contentInput.name = "contentInput";
		this.contentInput.transform.localPosition = new Vector3(15f, -308f, -1f);
		this.contentInput.setSize(350, 75);
		this.contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
		this.contentInput.maxBytes = 120;
		this.contentInput.maxLines = 2;
		this.contentInput.fontSize = 24;
		this.contentInput.onTextChange += this.onTextChange;
		return;
	}
	
	/// <summary>
	/// Picks the role id by the clicked icon's name (player, brother_list[0] or brother_list[1])
	/// and opens the other-player info menu with look type 2; an unrecognised name keeps the
	/// previous currentWantLookRoleID.
	/// </summary>
	private void lookPlayerInfo(GameObject go)
	{
		string iconName;
		if (go.name != null)
		{
			iconName = go.name;
			if (iconName == "headIcon1")
			{
				OtherPlayerData.currentWantLookRoleID = PlayerData.getInstance().data.roleId;
			}
			else if (iconName == "headIcon2")
			{
				OtherPlayerData.currentWantLookRoleID = this.data.brother_list[0].role_id;
			}
			else if (iconName == "headIcon3")
			{
				OtherPlayerData.currentWantLookRoleID = this.data.brother_list[1].role_id;
			}
		}
		OtherPlayerData.lookType = 2;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, 0, null));
		return;
	}

	/// <summary>
	/// Weighs the oath text and freezes its length once the allowance is used up.
	/// </summary>
	private void onTextChange()
	{
		int japaneseCount;
		char[] cs = contentInput.label.text.ToCharArray();
		int cnCount = 0;
		foreach (char c in cs)
		{
			// Characters strictly between code points 19968 and 40891 weigh two units; every other
			// character weighs one.
			if (c > 19968 && c < 40891)
			{
				cnCount += 2;
				continue;
			}
			cnCount += 1;
		}
		// Allowance is 24 minus half the weight: 10 heavy characters plus 4 others weigh 24,
		// leaving 12; 24 heavy characters weigh 48, leaving 0.
		japaneseCount = 24 - cnCount / 2;

		if (japaneseCount > 0)
		{
			// While allowance remains the limit is 0, which NGUI's UIInput treats as no limit; at
			// zero or below it is pinned to the current length so nothing more can be typed.
			this.contentInput.uiInput.characterLimit = 0;
		}
		else
		{
			this.contentInput.uiInput.characterLimit = this.contentInput.label.text.Length;
		}
		return;
	}
	
	/// <summary>
	/// Layout for a player not in a group: a board and one instruction label whose click calls
	/// closeWindow.
	/// </summary>
	private void createAnotherUI()
	{
		UISprite baseboard = UICreate.createUISprite(base.gameObject, "defaultBaseboard9", 461, -221, null, null);
		baseboard.SetDimensions(902, 406);
		baseboard.depth = 1;
		UILabel lblInstruction = UICreate.createLabel(base.gameObject, string.Format(LanUtil.getValue(110702), LanUtil.getValue(110724)), 73, -149, 100, 30, 20);
		lblInstruction.effectStyle = UILabel.Effect.None;
		lblInstruction.spacingY = 10;
		lblInstruction.fontSize = 24;
		lblInstruction.name = "instruction";
		BoxCollider collider = (BoxCollider)lblInstruction.gameObject.AddComponent(typeof(BoxCollider));
		collider.size = new Vector3((float)lblInstruction.width, lblInstruction.height, 0f);
		// Shifting the collider centre by half the width makes the box extend rightward from the
		// label's position over its text.
		collider.center = new Vector3(lblInstruction.width / 2f, 0f, 0f);
		UIEventListener.Get(collider.gameObject).onClick = this.closeWindow;
		lblInstruction.gameObject.AddComponent(typeof(HreflLabel));
		return;
	}
	
	/// <summary>
	/// Reopens the module registered as "Sworn" with parameter 2; partComany sends the same
	/// request.
	/// </summary>
	private void closeWindow(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Sworn", 0, 2, null));
		return;
	}
	
	/// <summary>
	/// Dispatches every button and clickable image by its GameObject name; unknown names do
	/// nothing.
	/// </summary>
	private void onBtnClick(GameObject go)
	{
		ToolVO vo;
		ToolImage image;
		string oath;
		Hashtable param;
		switch(go.name)
		{
			case "rule":
			{
				TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110730), LanUtil.getValue(110732), 510, 350, 20, 0, 0, true);
				break;
			}
			case "btnEmotionProp":
			{
				EmotionWindow.getInstance().showWindow(this.data.level);
				break;
			}
			case "btnSetOath":
			{
				// The oath is trimmed and filtered, written back into the input so the player sees
				// what is sent, then sent with sChangeOath.
				oath = this.contentInput.getText().Trim();
				oath = FilterText.GetInstance().GetFilterStr(oath, 0);
				this.contentInput.Value = oath;
				AppFacade.getInstance().SendNotification("sChangeOath", oath);
				break;
			}
			case "btnPartCompany":
			{
				// Leaving takes two confirmations: this dialog calls sureClick, which opens the
				// second.
				MyAlert.cancelEnable = true;
				MyAlert.align = NGUIText.Alignment.Left;
				MyAlert.getInstance().showWindow(LanUtil.getValue(110725), new MyAlert.ConfirmCallback(this.sureClick), LanUtil.getValue(110726), null, 0, false, 24, 478, 277);
				break;
			}
			case "btnGiveWine1":
			case "btnGiveWine2":
			{
				// With dontAsk set, one gift goes straight to the member behind the pressed
				// button; otherwise continuous clicking stops and a confirmation opens.
				if (SwornUtil.dontAsk)
				{
					param = new Hashtable();
					if (go.name == "btnGiveWine1")
					{
						param["id"] = this.data.brother_list[0].role_id;
					}
					else
					{
						param["id"] = this.data.brother_list[1].role_id;
					}
					param["count"] = 1;
					AppFacade.getInstance().SendNotification("sGiveWine", param);
				}
				else
				{
					if (go.name == "btnGiveWine1")
					{
						this.btnGiveWine1.StopContinueClick();
					}
					else
					{
						this.btnGiveWine2.StopContinueClick();
					}
					if (go.name == "btnGiveWine1")
					{
						MyAlert.getInstance().showWindow("", new MyAlert.ConfirmCallback(this.giveWine), LanUtil.getValue(110728), null, 3400, false, 24, 478, 277);
					}
					else
					{
						MyAlert.getInstance().showWindow("", new MyAlert.ConfirmCallback(this.giveWine2), LanUtil.getValue(110728), null, 3400, false, 24, 478, 277);
					}
					// The confirmation gets an item image looked up by this id and a check box,
					// which is stored so the confirm callback can read it.
					vo = MoreUtil.getVoById("200001016");
					image = UICreate.create<ToolImage>(MyAlert.getInstance().gameObject, 0, 0, 0);
					image.name = "image";
					image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
					image.setLocation(238, -128, 0);
					image.setPackImageDepth(5);
					image.cellType = 12;
					image.Value = vo;
					this.checkBox = UICreate.createCheckBox(MyAlert.getInstance().gameObject, LanUtil.getValue("100205"), 33, -216);
					this.checkBox.setLabelColor(new Color(0.3529412f, 0.27450982f, 0.27450982f));
				}
				break;
			}
			case "btnEasyFormTeam":
			{
				AppFacade.getInstance().SendNotification("sEasyFormTeam");
				break;
			}
			default:
			{
				break;
			}
		}
		return;
	}
	
	/// <summary>
	/// Confirm callback for the first member: sends one gift to brother_list[0] and copies the
	/// check box into dontAsk, so later clicks skip the dialog if it was ticked.
	/// </summary>
	private void giveWine()
	{
		Hashtable param = new Hashtable();
		param["id"] = this.data.brother_list[0].role_id;
		param["count"] = 1;
		AppFacade.getInstance().SendNotification("sGiveWine", param);
		SwornUtil.dontAsk = this.checkBox.Selected;
		return;
	}
	
	/// <summary>
	/// Same as giveWine, but for brother_list[1].
	/// </summary>
	private void giveWine2()
	{
		Hashtable param = new Hashtable();
		param["id"] = this.data.brother_list[1].role_id;
		param["count"] = 1;
		AppFacade.getInstance().SendNotification("sGiveWine", param);
		SwornUtil.dontAsk = this.checkBox.Selected;
		return;
	}
	
	/// <summary>
	/// Closes the first leave confirmation and schedules the second through a coroutine.
	/// </summary>
	private void sureClick()
	{
        MyAlert.getInstance().destroy();
        StartCoroutine(sureAgain());
        return;
	}

    /// <summary>
    /// Waits for two frame ends before showing the MyAlert instance again after sureClick destroyed
    /// it, then asks the final question with partComany as the confirm callback.
    /// </summary>
    private IEnumerator sureAgain()
    {
        yield return new WaitForEndOfFrame();
        
        yield return new WaitForEndOfFrame();
        MyAlert.cancelEnable = true;
        MyAlert.okBtnLeft = false;
        MyAlert.getInstance().showWindow(LanUtil.getValue(110727), new MyAlert.ConfirmCallback(this.partComany), "", null, 0, false, 24, 478, 277);
    }
	
	/// <summary>
	/// Sends the leave request, then reopens the Sworn module with parameter 2.
	/// </summary>
	private void partComany()
	{
		AppFacade.getInstance().SendNotification("sPartCompany");
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Sworn", 0, 2, null));
		return;
	}
	
	/// <summary>
	/// memberCount is read before setUIData drops the local player's own entry, so it counts the
	/// list as received.
	/// </summary>
	internal void setData(Proto.Proto50101702 data)
	{
		this.data = data;
		SwornUtil.memberCount = data.brother_list.Count;
		this.setUIData();
		return;
	}
	
	/// <summary>
	/// Fills the members' rows, the shared values and the title; returns early until the layout
	/// exists and data has arrived.
	/// </summary>
	private void setUIData()
	{
		string spriteName = null;
		int level = 0;
		if (!this.isCreate || this.data == null)
		{
			return;
		}
		int i = 0;
		// Removes the local player's entry so the reads below of indexes 0 and 1 target other
		// members.
		while (i < this.data.brother_list.Count)
		{
			if (this.data.brother_list[i].role_id == PlayerData.getInstance().data.roleId)
			{
				this.data.brother_list.RemoveAt(i);
			}
			i++;
		}
		// need lists the amount for each level: level 20 shows 0, and any lower level N reads
		// need[N - 1], so level 3 reads need[2].
		List<object> needList = JsonUtil.getMiniObject(SwornUtil.getSwornConfig(), "need") as List<object>;
		this.contentInput.Value = this.data.promise;
		int need = this.data.level == 20 ? (0) : (Convert.ToInt32(needList[this.data.level - 1]));
		this.lblEmotionValue.text = this.data.level + "\n" + this.data.total_emotion + "\n" + need;
		if (this.data.level < 20)
		{
			i = 0;
			// Finds the band whose key is at most the level and below the next key: level 7 lies
			// between 6 and 9 and gets title3, and level 19 lies between 19 and 20 and gets
			// title8; level 20 takes the last value in the else branch.
			while (i < (this.titleConfig.Keys.Count - 1))
			{
				
				if (this.data.level >= Enumerable.ToArray<int>(this.titleConfig.Keys)[i] && this.data.level < Enumerable.ToArray<int>(this.titleConfig.Keys)[i + 1])
				{
					this.setTitleSpriteName(Enumerable.ToArray<string>(this.titleConfig.Values)[i]);
					break;
				}
				i++;
			}
		}
		else
		{
			this.setTitleSpriteName(Enumerable.ToArray<string>(this.titleConfig.Values)[this.titleConfig.Values.Count - 1]);
		}
		// brother_list[0] is read unconditionally, so at least one other member must remain after
		// the removal.
		this.lblEmotionValue1.text = this.data.brother_list[0].emotion.ToString();
		UILabel roleInfoLabel = this.lblRoleInfo2;
		roleInfoLabel.text = LanUtil.getValue(101411) + "：" + this.data.brother_list[0].role_name + "\n" + LanUtil.getValue(100546);
		level = this.data.brother_list[0].role_level;
		UILabel levelLabel = this.lblRoleInfo2;
		levelLabel.text = levelLabel.text + (level <= 1000 ? (level + LanUtil.getValue(105469)) : (string.Format(LanUtil.getValue(110215), level / 1000, level % 1000)));
		spriteName = "u" + (this.data.brother_list[0].role_career - 1) + "_f";
		this.headIcon2.spriteName = spriteName;
		this.headIcon2.gameObject.SetActive(true);
		// A nonzero online value tints the icon with colour (0, 1, 1).
		if (this.data.brother_list[0].online != 0)
		{
			this.headIcon2.color = new Color(0f, 1f, 1f, 1f);
		}
		// A second member fills and shows the third row hidden in createUI.
		if (this.data.brother_list.Count > 1)
		{
			this.lblEmotionValue2.text = this.data.brother_list[1].emotion.ToString();
			UILabel roleInfoLabel3 = this.lblRoleInfo3;
			roleInfoLabel3.text = LanUtil.getValue(101411) + "：" + this.data.brother_list[1].role_name + "\n" + LanUtil.getValue(100546);
			level = this.data.brother_list[1].role_level;
			UILabel levelLabel3 = this.lblRoleInfo3;
			levelLabel3.text = levelLabel3.text + (level <= 1000 ? (level + LanUtil.getValue(105469)) : (string.Format(LanUtil.getValue(110215), level / 1000, level % 1000)));
			this.cellbb.gameObject.SetActive(true);
			spriteName = "u" + (this.data.brother_list[1].role_career - 1) + "_f";
			this.headIcon3.spriteName = spriteName;
			if (this.data.brother_list[1].online != 0)
			{
				this.headIcon3.color = new Color(0f, 1f, 1f, 1f);
			}
		}
		return;
	}
	
	/// <summary>
	/// Creates the title image on first use at (196, -137) and adds it to cleanList; later calls
	/// only change its sprite name.
	/// </summary>
	private void setTitleSpriteName(string spriteName)
	{
		if (this.title == null)
		{
			this.title = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sworn", spriteName, "uiatlas"), 196, -137, 1, 1, 0);
			this.title.depth = 2;
			this.cleanList.Add(this.title);
		}
		else
		{
			this.title.spriteName = spriteName;
		}
		return;
	}
	
	/// <summary>
	/// Disposes the chest preview only when its instance exists.
	/// </summary>
	public void dispose()
	{
		if (SwornChestPreview.instance != null)
		{
			SwornChestPreview.getInstance().dispose();
		}
		return;
	}
	
	public bool isCreated()
	{
		return this.isCreate;
	}
	
	public string getTitle()
	{
		return LanUtil.getValue(110700);
	}

	public string getEnglishTitle()
	{
		return "SwornPanel";
	}

}
