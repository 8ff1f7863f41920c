/*
 * Builds and runs one list cell of a voting screen: the attacker's rotating model with name and
 * attack figure, two bet selectors with vote buttons and pot totals, a countdown title, and a
 * clickable list of defenders. createChildren reads the "towardsWelkin" config and the amount
 * choices, then InitUI builds every widget once. setData fills the widgets from a VoteData each
 * time the cell is bound, rebuilds the model and defender labels, and starts a once-per-second
 * OnFrame countdown. Clicks become AppFacade notifications ("s_Vote", "s_AskWatch", "menuOpen") or
 * open MenuPopUpList for a player, and clean stops the timer and releases widgets, the model and
 * labels.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class VoteCell : DragListCell
{

	/// <summary>
	/// Read once in createChildren and used later by setData and OnFrame to look up the fight name
	/// (keyed by voteCount) and the "lines" text.
	/// </summary>
	private Dictionary<string, object> config;
	private string title;
	private UILabel titleLabel;
	private UIAtlasSimpleBg modelBg;


	private UISprite playerBg;
	private RotationPlayer rotationPlayer;
	private VoteData voteData;
	private UILabel playerName;
	private UISprite nameBg;

	private UIAtlasSimpleBg playerAttack;
	private NumberImage forceText;
	private UIAtlasSimpleBg vsSprite;
	private Button watchBtn;
	private Button rankBtn;
	private UISprite listBg;
	private UISprite copper;

	private Button voteBtn1;
	private UILabel totalMoney1;
	private PopupList p1;


	private PopupList p2;
	private Button voteBtn2;
	private UILabel totalMoney2;
	private UISprite blackBg;
	private UIAtlasSimpleBg win;
	private UIGrid grid;
	/// <summary>
	/// Request body built by OnVoteClick with the keys attacker, whichSide and money.
	/// </summary>
	private Hashtable table;
	/// <summary>
	/// Filled in the same order as labelList, so a label's index in labelList also finds its player
	/// here in OnDefencerClick.
	/// </summary>
	private List<MenuListVO> defencerVoList;
	private List<UILabel> labelList;
	private List<UILabel> forceList;

	
	/// <summary>
	/// Amount choices from the config's "voteMoney" list, stored as strings; both popup lists are
	/// built from this one list.
	/// </summary>
	private List<object> strList;
	private string fightName;
	/// <summary>
	/// Seconds still shown in the countdown; OnFrame lowers it by one each tick.
	/// </summary>
	private int leftTime;


	/// <summary>
	/// strList must be filled before InitUI runs, because CreatePopupList takes it when the popups
	/// are built.
	/// </summary>
	protected override void createChildren ()
	{
		config = ConfigManager.getInstance().getMiniJson("towardsWelkin") as Dictionary<string, object>;
		labelList = new List<UILabel>();
		forceList = new List<UILabel>();
		strList = new List<object> ();
		//绘制下拉菜单
		List<object> m = JsonUtil.getMiniObject(config, "voteMoney") as List<object>;
		int length = m.Count;
		for (int i = 0; i < length; i++) {
			strList.Add(m[i].ToString());
		}

		title = LanUtil.getValue(107592);
		
		InitUI();
	}
		
	
	private void InitUI()
	{
		titleLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		titleLabel.depth = 2;
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.fontSize = 22;
		titleLabel.transform.localPosition = new Vector3(95f, 68f);
		titleLabel.name = "titleLabel";
		titleLabel.color = new Color32(0, 227, 37, 255);
		titleLabel.effectStyle = UILabel.Effect.None;
		
		
		modelBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("TowardsWelkin", "roleBg", "uiatlas"),
			-148, -134);
		modelBg.type = UISprite.Type.Sliced;
		modelBg.depth = 1;
		modelBg.name = "modelBg";
		
		//名字背景
		nameBg = UICreate.createUISprite(gameObject, "titleBg6", -150f, 28f, null, null);
		nameBg.type = UISprite.Type.Sliced;
		nameBg.depth = 2;
		nameBg.SetDimensions(240, 35);
		nameBg.name = "nameBg";
		
		//名称
		playerName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		playerName.name = "playerName";
		playerName.depth = 3;
		playerName.pivot = UIWidget.Pivot.Center;
		playerName.transform.localPosition = new Vector3(-155f, 28f);
		playerName.effectStyle = UILabel.Effect.Outline;
		playerName.effectColor = new Color32(147, 45, 205, 255);

		// The label needs a collider before UIEventListener can receive clicks on it; a click
		// opens the player menu for the attacker.
		BoxCollider bc = playerName.gameObject.AddComponent<BoxCollider>();
		bc.center = Vector3.zero;
		bc.size = new Vector3(150, 30);
		UIEventListener listener = playerName.gameObject.AddComponent<UIEventListener>();
		listener.onClick = OnAttackClick;

		playerAttack = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("pack", "playerAttack", "uiatlas"), -145, -1);
		playerAttack.setDepth(2);

		forceText = UICreate.create<NumberImage> (gameObject, -168, -5, 0f);
		forceText.name = "forceImage";
		forceText._depth = playerAttack.depth + 1;
		forceText.numWidth = 12;
		forceText.prefix = "at_";
		
		
		vsSprite = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("TowardsWelkin", "vs", "uiatlas"), 90, -110);
		vsSprite.setDepth(2);
		

		watchBtn = UICreate.createButton(gameObject, LanUtil.getValue(107597), 90, -259, 104, 50, 22);
		watchBtn.name = "watchBtn";
		watchBtn.onClick = OnWatchClick;
		watchBtn.SetBtnGray(true);
		watchBtn.setDepth(3);


		rankBtn = UICreate.createButton(gameObject, LanUtil.getValue(107598), 90, -329, 104, 50, 22);
		rankBtn.name = "rankBtn";
		rankBtn.onClick = OnRankClick;
		rankBtn.setDepth(3);


		listBg = UICreate.createUISprite(gameObject, "defaultBoard1", 340f, -150f, null, null);
		listBg.type = UISprite.Type.Sliced;
		listBg.depth = 1;
		listBg.SetDimensions(317, 407);
		listBg.name = "listBg";

		
		// p1 and voteBtn1 bet on side 1 and use the attacker pot shown in totalMoney1; p2 and
		// voteBtn2 do the same for side 2.
		p1 = UICreate.CreatePopupList(gameObject, strList, -230, -379, -400);
		p1.SetDepth(PopupUtil.getNewDepth());
		p1.SetSize(180, 30);
		p1.name = "numInput1";
		
		voteBtn1 = UICreate.createButton(gameObject, LanUtil.getValue(107593), -60, -379, 102, 46, 22);
		voteBtn1.styleName = "ButtonY";
		voteBtn1.name = "voteBtn1";
		voteBtn1.effectStyle(UILabel.Effect.Outline, new Color32 (178, 74, 32, 255));
		voteBtn1.onClick = OnVoteClick;
		voteBtn1.setDepth(3);
		
		
		totalMoney1 = UICreate.createLabel(gameObject, LanUtil.getValue(107594), -250, -415, 100, 30, 20);
		totalMoney1.depth = 2;
		totalMoney1.fontSize = 22;
		totalMoney1.effectStyle = UILabel.Effect.None;
		totalMoney1.name = "totalMoney1";
		
		copper = UICreate.createUISprite(totalMoney1.gameObject, "money_0", 65f, 0f, null, null);
		copper.depth = 2;
		copper.SetDimensions(30, 33);
		

		p2 = UICreate.CreatePopupList(gameObject, strList, 270, -379, -200);
		p2.SetDepth(PopupUtil.getNewDepth());
		p2.SetSize(180, 30);
		p2.name = "numInput2";
		
		
		voteBtn2 = UICreate.createButton(gameObject, LanUtil.getValue(107593), 442, -379, 102, 46, 22);
		voteBtn2.styleName = "ButtonY";
		voteBtn2.name = "voteBtn2";
		voteBtn2.effectStyle(UILabel.Effect.Outline, new Color32 (178, 74, 32, 255));
		voteBtn2.onClick = OnVoteClick;
		voteBtn2.setDepth(3);
		
		
		totalMoney2 = UICreate.createLabel(gameObject, LanUtil.getValue(107594), 250, -415, 100, 30, 20);
		totalMoney2.depth = 2;
		totalMoney2.fontSize = 22;
		totalMoney2.effectStyle = UILabel.Effect.None;
		totalMoney2.name = "totalMoney2";


		copper = UICreate.createUISprite(totalMoney2.gameObject, "money_0", 65f, 0f, null, null);
		copper.depth = 2;
		copper.SetDimensions(30, 33);
		
		
		// This panel uses a StartAt render queue of 3700 and a depth 10 above the
		// TowardsWelkinWindow parent panel, so blackBg and win are ordered above the cell's other
		// widgets.
		UIPanel depthPanel = UICreate.createGameObject (gameObject, 0, 0, -500).AddComponent<UIPanel> ();
		depthPanel.name = "blackPanel";
		depthPanel.renderQueue = UIPanel.RenderQueue.StartAt;
		depthPanel.startingRenderQueue = 3000 + 700;
		depthPanel.depth = TowardsWelkinWindow.instance.transform.parent.GetComponent<UIPanel> ().depth + 10;

		blackBg = UICreate.createUISprite(depthPanel.gameObject, "black_bg", 0, 0, null, null);
		blackBg.type = UISprite.Type.Sliced;
		blackBg.depth = 70;
		blackBg.alpha = 0.5f;
		blackBg.SetDimensions(832, 408);
		blackBg.transform.localPosition = new Vector3(90, -150, -500);
		blackBg.name = "blackBg";
		// The collider matches the sprite's size, so while the overlay is shown it catches clicks
		// aimed at the widgets under it.
		blackBg.gameObject.AddComponent<BoxCollider>().size = new Vector3(blackBg.width, blackBg.height, 0);
		blackBg.gameObject.SetActive(false);


		win = UICreate.createUIAtlasSimpleBg(depthPanel.gameObject, UrlManager.ModuleAtlasPath("TowardsWelkin", "eliminate", "uiatlas"),
			223, 75);
		win.gameObject.SetActive(false);
		win.setDepth(80);
		win.transform.localPosition = new Vector3(-160, -185, -400);

		
		//界面列表
		grid = UICreate.createGameObject(gameObject, 210f, 45f, 0).AddComponent<UIGrid>();
		grid.cellHeight = 30f;
		grid.cellWidth = 200f;
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.name = "grid";
		
	}

	private void OnRankClick(GameObject go)
	{
		// The current window is destroyed first, and then the rank module is opened through a
		// menuOpen notification.
		TowardsWelkinWindow.instance.destroy();
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinRankWin", 0, 1));
	}

	void OnAttackClick(GameObject go) 
	{
		MenuListVO vo = new MenuListVO();
		vo.roleID = voteData.attackData.roleId;
		vo.roleName = voteData.attackData.nickname;
		vo.roleLevel = voteData.attackData.lvl;

		MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_DEFAULT, vo);
		MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-320, 65, 0);
	}
	
	/// <summary>
	/// The button's name picks the side: voteBtn1 gives whichSide 1 with p1's amount, and voteBtn2
	/// gives whichSide 2 with p2's amount. An amount of zero or less shows an alert and sends
	/// nothing. For example, p2 at "500" builds money 500 for side 2; if the player's copper plus
	/// bind copper is 300, an alert is shown, otherwise "s_Vote" is sent.
	/// </summary>
	void OnVoteClick(GameObject go)
	{
		if (go.name == "voteBtn1")
		{
			int count = Convert.ToInt32( p1.Value);
			if (count <= 0) 
			{
				OperateAlert.getInstance().show(LanUtil.getValue(107595));
				return;
			}

			table = new Hashtable ();
			table ["attacker"] = voteData.attackId;
			table ["whichSide"] = 1;
			table ["money"]  = Convert.ToInt32( p1.Value);
		}
		else if (go.name == "voteBtn2")
		{
			int count = Convert.ToInt32( p2.Value);
			if (count <= 0) 
			{
				OperateAlert.getInstance().show(LanUtil.getValue(107595));
				return;
			}
			
			table = new Hashtable ();
			table ["attacker"] = voteData.attackId;
			table ["whichSide"] = 2;
			table ["money"]  = Convert.ToInt32(p2.Value);
		}

		PlayerVO vo = PlayerData.getInstance().data;
		// Both kinds of copper count toward the bet, so their sum is what must reach the chosen
		// amount.
		if (vo.moneyData.copper + vo.moneyData.bind_coppper < System.Convert.ToInt32(table["money"]))
		{
			//"铜钱不足"
			OperateAlert.getInstance().show(LanUtil.getValue("110475"));
		}
		else
		AppFacade.getInstance().SendNotification("s_Vote", table);
	}

	void OnWatchClick(GameObject go)
	{
		// Watching needs the attacker id, which exists only after setData has bound a VoteData.
		if (voteData == null) return;
		Hashtable table = new Hashtable();
		table["id"] = voteData.attackId;
		table["type"] = 1;
		AppFacade.getInstance().SendNotification("s_AskWatch", table);
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow"));
	}
	
	protected override void setData(object body)
	{
		// Stopping any countdown left from an earlier binding first keeps only one OnFrame running
		// per cell.
		CancelInvoke();
		voteData = body as VoteData;
		if (voteData == null) return;
		
		// The old model is destroyed before the new one is made, so a rebound cell shows only one
		// model.
		if (rotationPlayer != null)
		{
			rotationPlayer.destroy();
			rotationPlayer = null;
		}
		// These values are written into the attackData object held by the bound VoteData before
		// the model is made from it.
		voteData.attackData.hp = 2;
		voteData.attackData.IsUI = true;
		rotationPlayer = new RotationPlayer(gameObject, "", voteData.attackData);
		rotationPlayer.setLocation(-170, -289, -250);
		rotationPlayer.changeBody();
		

		// The sign of myMoney picks which selector gets the value from DataUtils.absInt: positive
		// fills p2 and negative fills p1. Zero leaves both selectors as they were.
		if (voteData.myMoney > 0)
			p2.Value = DataUtils.absInt(voteData.myMoney);
		else if (voteData.myMoney < 0)
			p1.Value = DataUtils.absInt(voteData.myMoney);
		
		
		playerName.text = voteData.attackData.nickname;
		forceText.setNum(voteData.attackData.attack);
		// State 1 shows the dim overlay and the elimination mark together; any other state hides
		// both.
		blackBg.gameObject.SetActive(voteData.state == 1);
		win.gameObject.SetActive(voteData.state == 1);
		watchBtn.SetBtnGray(!voteData.isCanWatch);
		watchBtn.enable = voteData.isCanWatch;
		voteBtn1.enable = voteData.isCanVote;
		voteBtn2.enable = voteData.isCanVote;
		// The square-bracket codes are NGUI color tags around the caption and around the pot
		// amount.
		totalMoney1.text = "[481a1b]" + LanUtil.getValue(107594) + "[-]      [e0d012]" + voteData.attackMoney + "[-]";
		totalMoney2.text = "[481a1b]" + LanUtil.getValue(107594) + "[-]     [e0d012]" + voteData.defenceMoney + "[-]";

		// The config key is voteCount as a string, and the same count is shown in the title as
		// "(1Vn)".
		fightName = JsonUtil.getString(config, TowardsWelkinVO.voteCount.ToString());
		leftTime = voteData.leftTime;
		// Format arguments: {0} is the fight name with "(1Vn)", {1} is the seconds left, and {2}
		// is the config "lines" text. With no time left, a different text id is used with 0
		// seconds.
		if (leftTime > 0)
		{
			titleLabel.text = String.Format (title, fightName + "(1V" + TowardsWelkinVO.voteCount + ")", voteData.leftTime, JsonUtil.getString(config, "lines"));
		}
		else
			titleLabel.text = String.Format (LanUtil.getValue (107596), fightName + "(1V" + TowardsWelkinVO.voteCount + ")", 0, JsonUtil.getString(config, "lines"));
		
	
		CreateDefences();
		// The IsInvoking check keeps the countdown from being scheduled twice; the first tick
		// comes after one second.
		if(leftTime > 0 && !IsInvoking ("OnFrame"))
			InvokeRepeating("OnFrame", 1, 1);
	}
	
	/// <summary>
	/// Each tick shows leftTime and then lowers it; when it drops below zero, the ended text
	/// replaces it in the same tick and the timer stops. With leftTime 2 the ticks show 2, then 1,
	/// and at the third tick the ended text.
	/// </summary>
	private void OnFrame()
	{
		
		titleLabel.text = String.Format (title, fightName + "(1V" + TowardsWelkinVO.voteCount + ")", leftTime, JsonUtil.getString(config, "lines"));
		if (--leftTime < 0)
		{
			titleLabel.text = String.Format (LanUtil.getValue (107596), fightName + "(1V" + TowardsWelkinVO.voteCount + ")", 0, JsonUtil.getString(config, "lines"));
			CancelInvoke();
		}
	}
	
	/// <summary>
	/// Defenders come from the shared TowardsWelkinVO.data, not from voteData. Each defender gets a
	/// name label in the grid, a force label as its child, and a MenuListVO at the same index.
	/// </summary>
	private void CreateDefences()
	{
		DestroyLabel();
		defencerVoList = new List<MenuListVO>();
		int length = TowardsWelkinVO.data.defenceDataList.Count;
		for (int i = 0; i < length; i++)
		{
			UsData vo = TowardsWelkinVO.data.defenceDataList[i];
			//创建一个label显示
			UILabel item = UICreate.createNormalLabel(grid.gameObject, vo.nickname, 0, 0, 100, 30, 20);
			item.depth = 3;
			item.fontSize = 20;
			item.name = "defenceLabel_" + i;
			
			BoxCollider bc = item.gameObject.AddComponent<BoxCollider>();
			// The collider is offset 130 to the right, so a click on the force label beside the
			// name also hits the row.
			bc.center = new Vector3(130, 0);
			bc.size = new Vector3(270, 25);
			UIEventListener listener = item.gameObject.AddComponent<UIEventListener>();
			listener.onClick = OnDefencerClick;
			
			labelList.Add(item);
			
			UILabel force = UICreate.createNormalLabel(item.gameObject, LanUtil.getValue(105452) + 
						"[e0d012]" + vo.attack + "[-]", 135, 0, 100, 30, 20);
			force.depth = 3;
			force.fontSize = 20;
			force.name = "label_" + i;
			forceList.Add(force);

			MenuListVO voo = new MenuListVO();
			voo.roleID = vo.roleId;
			voo.roleName = vo.nickname;
			voo.roleLevel = vo.lvl;
			defencerVoList.Add(voo);
		}

		grid.repositionNow = true;
	}

	/// <summary>
	/// Destroys the GameObjects of both label lists and empties the lists, so CreateDefences can
	/// rebuild them without leftovers.
	/// </summary>
	private void DestroyLabel()
	{
		if (labelList.Count > 0 && labelList != null)
		{
			int l = labelList.Count;
			for(int i = 0; i < l; i++)
			{
				UnityEngine.Object.Destroy(labelList[i].gameObject);
			}

			labelList.Clear();
		}

		if (forceList.Count > 0 && forceList != null)
		{
			int l = forceList.Count;
			for(int i = 0; i < l; i++)
			{
				UnityEngine.Object.Destroy(forceList[i].gameObject);
			}
			
			forceList.Clear();
		}
	}
	

	private void OnDefencerClick(GameObject go)
	{
		// The row index comes from the clicked label's place in labelList. The popup then moves
		// down 30 per row to match the grid cell height, so row 2 puts it at y 0.
		int index = labelList.IndexOf(go.GetComponent<UILabel>());
		MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_DEFAULT, defencerVoList[index]);
		MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-30, (60 - index * 30), 0);
	}


	
	/// <summary>
	/// Stops the countdown first, then releases each widget and the model and sets its field to
	/// null, so a second clean skips those steps.
	/// </summary>
	public override void clean ()
	{
		base.clean ();
		CancelInvoke ();

		if (modelBg != null) 
		{
			modelBg.Clean ();
			modelBg = null;
		}

		if (playerAttack != null) 
		{
			playerAttack.Clean();
			playerAttack = null;
		}
		
		if (vsSprite != null) 
		{
			vsSprite.Clean();
			vsSprite = null;
		}

		if (watchBtn != null) 
		{
			watchBtn.Clean();
			watchBtn = null;
		}

		if (rotationPlayer != null)
		{
			rotationPlayer.destroy();
			rotationPlayer = null;
		}

		if (win != null) 
		{
			win.Clean();
			win = null;
		}

		DestroyLabel ();
		// Asks LoadManager to remove the resource at the pack uiatlas path from
		// UrlManager.ModelPath.
		LoadManager.getInstance ().removeResource(UrlManager.ModelPath("pack", "uiatlas"));
	}
	
}
