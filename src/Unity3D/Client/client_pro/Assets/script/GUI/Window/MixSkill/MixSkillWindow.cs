/*
 * Builds and runs the pet skill-book mixing window: a large icon for the chosen book, a bag list
 * of usable materials on the right, and a 2x5 grid of BottomItem slots below. All data lives in
 * MixDataCenter, and the window only renders it. Refresh redraws the bag list and the slots
 * whenever the data center changes. The static instance is set in the constructor and cleared in
 * destroy, together with the data center, which reaches the window through it. The mix button
 * sends the chosen book and the placed material IDs as a sMixBook notification; canSend is set
 * false on each send and blocks further sends while false.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class MixSkillWindow : Window
{
	public static MixSkillWindow instance;

	private DragList packDragList;
	private ToolImage toolSkillImage;//大的技能图标
	private Button mixBtn;//合成按钮
	private UISprite spriteRule;//规则说明背景

	private UILabel lblTool;//宠物技能书名称
	private UILabel lblNeedTool;//需要材料名称
	private List<BottomItem> bottomList;//合成材料图标列表
	public bool canSend=true;
	private List<GameObject> effectObjList;
	private GameObject manyGroup;//合成材料格子
	private ToolVO toolVO;

	/// <summary>
	/// Hex colour codes indexed by a tool's color value; Refresh uses them to colour the book name.
	/// </summary>
	public static string[] QuasInt = new string[]{"000000", "ffffff", "07ff01", "0066ff", "cc00ff", "ffb400", "FF0000"};

	protected override void OnStart()
	{
		base.OnStart();
		this.setSize(1000,560);
		this.setBGStyle("cellbg1");
		this.InitUI();	
	}

	public MixSkillWindow()
	{
		// MixDataCenter reaches the window only through this static field.
		MixSkillWindow.instance = this;
	}

	public override void destroy()
	{
		// On close, the pet skill panel is reloaded and its effect turned back on, which undoes
		// the SetEffect(false) in InitUI. The data center is dropped so that the next open starts
		// with empty lists.
		if (PetSkillPanel.instance != null)
			PetSkillPanel.instance.setData();
		if (PetSkillPanel.instance != null)
			PetSkillPanel.instance.SetEffect(true);

		base.destroy();
		instance=null;
		MixDataCenter.Instance = null;
	}

	private void InitUI()
	{
		if (PetSkillPanel.instance != null)
			PetSkillPanel.instance.SetEffect(false);
		
		GameObject dataContainer=UICreate.createGameObject(gameObject,0.0F,40.0F);
		lblTool=UICreate.createLabel(dataContainer,"",0,0,100,30,20);
		lblTool.pivot=UIWidget.Pivot.Center;
		lblTool.transform.localPosition=new Vector3(334,-236);
		lblNeedTool=UICreate.createLabel(dataContainer,"",0,0,100,30,20);
		lblNeedTool.transform.localPosition=new Vector3(411,-290);

		toolSkillImage=UICreate.create<ToolImage>(dataContainer);
		toolSkillImage.transform.localPosition=new Vector3(334,-170,0);
		toolSkillImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		toolSkillImage.showBind = true;
		toolSkillImage.isCountLabelShow = true;
		toolSkillImage.cellType = CellType.MIX_SKILL_PANEL;
		toolSkillImage.can_click = false;
		toolSkillImage.setBoxColliderPro(Vector3.zero,new Vector3(100,100,1));
		toolSkillImage.setPackImageDepth(5);			
		// Clicking the big icon opens the MixSkillPanel module through a menuOpen notification.
		toolSkillImage.onClick=delegate(GameObject go){
			ModuleParam param=new ModuleParam("MixSkillPanel");
			AppFacade.getInstance().SendNotification("menuOpen",param);
		};


		mixBtn=UICreate.createButton(dataContainer,"合成",331,-289,125,54);
		mixBtn.setDepth(5);
		mixBtn.onClick=delegate(GameObject go){
			if (PackListUtil.getInstance().isFull())
			{
			}
			else
			{	
				// A send needs every open slot filled, a chosen book and canSend still true.
				// Material IDs are sent as ints in slot order.
				if (MixDataCenter.Instance.CheckItem())//检查数量
				{
					if(MixDataCenter.Instance.ChooseId=="")
						return;
					if (canSend == false)
						return;
					Proto.Proto11400512 req=new Proto.Proto11400512();
					req.skill_book_id=Convert.ToInt32(MixDataCenter.Instance.ChooseId);
					
					List<int> list=new List<int>();
					for (int i = 0; i < MixDataCenter.Instance.BottomDataList.Count; i++)
					{
						list.Add(Convert.ToInt32(MixDataCenter.Instance.BottomDataList[i].id));
					}
					req.material_id=list;
					canSend = false;
					AppFacade.getInstance().SendNotification("sMixBook", req);
				}
				else
				{
					OperateAlert.getInstance().show("材料不足");
				}
			}
		};
		
		groupSprite bg1=UICreate.creategroupSprite(dataContainer,"defaultBoard3",329,-202,1,1,1,2,32,25,null);
		bg1.SetDimensions (610, 272);
		bg1.depth = 1;
		bg1.name="bgs4";
		
		groupSprite bg2=UICreate.creategroupSprite(dataContainer,"defaultBoard3",329,-460,1,1,1,2,32,25,null);
		bg2.SetDimensions (610, 234);
		bg2.depth = 1;
		bg2.name="bgs5";
		
		groupSprite bg3=UICreate.creategroupSprite(dataContainer,"defaultBaseboard7",807,-321,1,1,1,2,32,25,null);
		bg3.SetDimensions (329, 508);
		bg3.depth = 1;
		bg3.name="bgs6";
		
		UISprite spriteBg5=UICreate.createUISprite(dataContainer,"titleBg6",807,-95);
		spriteBg5.SetDimensions (309, 38);
		spriteBg5.depth = 3;
		spriteBg5.name="bgs8";
		
		UILabel lblTitle1=UICreate.createLabel(dataContainer,"label");
		lblTitle1.pivot=UIWidget.Pivot.Center;		
		lblTitle1.text="放入合成材料";
		lblTitle1.transform.localPosition=new Vector3(332,-371,0);
		lblTitle1.effectStyle=UILabel.Effect.None;
		lblTitle1.depth=4;		
		
		
		UISprite spriteBg6=UICreate.createUISprite(dataContainer,"titleBg6",328,-372);//titleBg
		spriteBg6.SetDimensions (331, 40);
		spriteBg6.depth = 3;
		spriteBg6.name="bgs9";
		
		UILabel lblTitle2=UICreate.createLabel(dataContainer,"label");
		lblTitle2.pivot=UIWidget.Pivot.Center;		
		lblTitle2.text="我的背包";
		lblTitle2.transform.localPosition=new Vector3(809,-94,0);
		lblTitle2.effectStyle=UILabel.Effect.None;
		lblTitle2.depth=4;
		
		UILabel lblTitle3=UICreate.createLabel(dataContainer,"label");
		lblTitle3.pivot=UIWidget.Pivot.Center;		
		lblTitle3.text="选择需要合成的技能书";
		lblTitle3.transform.localPosition=new Vector3(338,-103,0);
		lblTitle3.effectStyle=UILabel.Effect.None;
		lblTitle3.depth=4;

		Button btn1=UICreate.createButton(dataContainer,"",900,-536,125,54);
		btn1.setText("一键放入");
		btn1.onClick=OnClickBtn;
		btn1.setSize(106,52);
		btn1.spaceX = 2;
		btn1.setDepth(3);
		
		UILabel lblStateDesc=UICreate.createHyLabel(dataContainer,"规则说明",86F,-300);
		lblStateDesc.depth=4;
		lblStateDesc.effectStyle=UILabel.Effect.None;
		lblStateDesc.gameObject.AddComponent<BoxCollider>().size=new Vector3(100,100,1);
		UIEventListener.Get(lblStateDesc.gameObject).onClick=delegate {
			TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110801),LanUtil.getValue(110800),425,300,20);
		};
		
		packDragList=new DragList(dataContainer,new Vector4(0,-136,300,372),DragList.Horizontal, "dragList");//容器
		packDragList.setCell<LeftItem>(100,300,1,1,0.0F, 0);//LeftItem是列表项类型
		packDragList.setLocation(806,-174,0);
		packDragList.setBarVisible(false);
		packDragList.depth = PopupUtil.getNewDepth();
		
		bottomList=new List<BottomItem>();
		effectObjList = new List<GameObject>();
		manyGroup=UICreate.createGameObject(dataContainer,328.0F,-440.0F);
		// Builds 10 slots as two rows of five, spaced 100 apart horizontally from -200 and 86
		// apart vertically. j numbers them 0-9 in the same order as bottomList, which
		// SetBottomData indexes by slot.
		for (int j = 0,ik=0; ik < 2; ik++)
		{
			for (int i = 0; i < 5; i++)
			{
				GameObject packItem=UICreate.createGameObject(manyGroup
				                                              ,-200+i*100,-ik*86);
				BottomItem bottomItem=packItem.AddComponent<BottomItem>();
				bottomList.Add (bottomItem);
				bottomItem.Init ();
				packItem.name="item_"+j;
				j++;
			}
		}
	}
	private void OnClickBtn(GameObject go)
	{
		MixDataCenter.Instance.OneClick();
	}

	public void Refresh ()
	{
		// Only SetChooseValue sets toolVO, so the name and requirement text appear only after a
		// book is chosen. The needName and needCount lists are indexed by the data center's Level.
		if (toolVO != null)
		{
			lblTool.text=FontConfig.makeColorStr(toolVO.name,QuasInt[toolVO.color]);
			Dictionary<string, object> dict=ConfigManager.getInstance().getMiniJson("petSkill") as Dictionary<string, object>;
			string nameNeed = (JsonUtil.getMiniObject(dict,"needName") as List<object>)[MixDataCenter.Instance.Level].ToString();
			string countNeed = (JsonUtil.getMiniObject(dict,"needCount") as List<object>)[MixDataCenter.Instance.Level].ToString();
			lblNeedTool.text=string.Format("需要材料:[00ff00]{0}x{1}[-]",nameNeed,countNeed);
		}


		SetPackData();
		SetBottomData();
		// Springs the bag list's scroll panel to local position (1,1,0), which resets its scroll
		// after new data.
		SpringPanel.Begin (packDragList.myDragScrollList.gameObject, new Vector3(1,1,0), 15);
	}

	public void SetChooseValue ()
	{
		toolVO = new ToolVO();
		toolVO = MoreUtil.PackVo(MixDataCenter.Instance.ChooseId);
		toolSkillImage.Value  =toolVO;
	}

	private void SetBottomData()
	{
		List<ToolVO> dataList = MixDataCenter.Instance.BottomDataList;
		// Every slot is first reset to empty and then filled in three ranges: placed items from 0,
		// empty open slots up to 10-lockNum, and locked slots up to 9. For example, 3 items with
		// lockNum 4 give slots 0-2 filled, 3-5 empty and 6-9 locked.
		CleanBottom ();
		for (int i = 0; i < dataList.Count; i++)
		{
			BottomVO vo = new BottomVO();
			vo.count = dataList[i].counts;
			vo.ID=dataList[i].id;
			// The index is the item's position in BottomDataList; TakeIn uses it to remove this
			// item.
			vo.index = i;
			bottomList[i].SetData(vo);
		}
		//没有放满的时候
		for (int i = dataList.Count; i < 10-MixDataCenter.Instance.lockNum; i++)
		{
			BottomVO vo = new BottomVO();
			vo.ID="0";
			vo.count = 0;
			vo.index = i;
			bottomList[i].SetData(vo);
		}
		//设置不能放的位置
		for (int i = 10-MixDataCenter.Instance.lockNum; i < 10; i++)
		{
			BottomVO vo = new BottomVO();
			vo.ID="1";
			vo.count = 0;
			vo.index = i;
			bottomList[i].SetData(vo);
		}
	}

	private void CleanBottom ()
	{
		for (int i = 0; i < bottomList.Count; i++)
		{
			BottomVO vo = new BottomVO();
			vo.ID="0";
			vo.count = 0;
			bottomList[i].SetData(vo);
		}
	}

	public void SetPackData()
	{
		// Converts the data center's bag ToolVOs into PackageItemVO entries for the LeftItem
		// cells; dragging is turned on only when there are more than four entries.
		List<System.Object> dataList=new List<System.Object>();
        List<ToolVO> tempList = MixDataCenter.Instance.PackDataList;
		for (int i = 0; i < tempList.Count; i++)
		{
			PackageItemVO vo = new PackageItemVO ();
			vo.ID = tempList[i].id;
			vo.count = tempList[i].counts;
			dataList.Add(vo);
		}
		if (tempList.Count > 4)
			packDragList.dragable(true);
		else
			packDragList.dragable(false);
		packDragList.setListData(dataList);
	}



	public void PlayEffect ()
	{
		// Old effects are destroyed before new ones load, so replaying does not stack them. One
		// effect load starts per placed material, with its slot index passed as the custom
		// parameter.
		for (int i = 0; i < effectObjList.Count; i++)
		{
			Destroy(effectObjList[i]);
		}

		for (int i = 0; i < MixDataCenter.Instance.BottomDataList.Count; i++)
		{
			LoadManager.getInstance().LoadSceneUnity3d (UrlManager.ModelPath("GUI_HCfinish","effects/pet")
			                                   ,new LoadRequest.DownCompleteDelegate (loadCompelete),i);
		}
	}

	private GameObject effectObj;

	private void loadCompelete(LoadParam param)
	{
		if(this.transform==null)
			return;
		
		effectObj=GameObject.Instantiate(param.assetbundle.Load("GUI_HCfinish",typeof(GameObject))) as GameObject;
		// customParam is the slot index given in PlayEffect, so the effect attaches to that
		// BottomItem and is centred on it.
		effectObj.transform.parent = bottomList[(int)param.customParam].gameObject.transform;
		effectObj.transform.localScale = Vector3.one;
		effectObj.transform.eulerAngles=Vector3.zero;
		effectObj.transform.localPosition=new Vector3(0,0,0);

		// The list keeps every instance so the next PlayEffect can destroy them; effectObj holds
		// only the most recent one.
		effectObjList.Add(effectObj);
	}
}
