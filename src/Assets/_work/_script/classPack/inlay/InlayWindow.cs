/*
 * Runs the gem inlay window: initUI lays out the equipment panel, a grid of gem holes with one
 * hole per config entry shown in pages of eight, and a paged bottom list of gems from the pack.
 * DragImageEnd turns each drop into an "sAddJewel", "sReplaceJewel" or "sRemoveJewel" notification
 * and puts the image back at once. The server reply comes back through rInlayEquip, which redraws
 * the holes with SetEquipData. The static currentVo and isSpecial carry state between these steps,
 * and isSpecial is set during each drop before its request goes out.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class InlayWindow:Window
{
	public PlayerEquipPanel equipPanel; //装备面板
	public static InlayWindow instance;
	/// <summary>
	/// objData holds config section "10"; openList has one entry per gem hole, each a list whose
	/// items 0, 1 and 2 are the minimum intensify level, color and use level that open that hole.
	/// </summary>
	private Dictionary<string,object> objData;
	private groupSprite bgSprite;
	private ButtonList buttonList;      //背包和装备 ，商城 按钮
	private UILabel ruleLabel; //镶嵌规则 标签
	private UILabel getMaterial;
	private InlayCell cell;  
	private List<InlayCell> cellList;   //用于装宝石的格子列表
	private UIPanel topPanel;
	private UISprite downSprite;
	private DragList dragList;       // 底部 数据列表
	private List<object> openList;
	private List<object> typeConfig;
	public static Transform dragParent;
    /// <summary>
    /// The equipment whose holes are shown; while it is null DragImageEnd sends nothing and just
    /// puts the image back.
    /// </summary>
    public static EquipVO currentVo;
	
	/// <summary>
	/// Reassigned for each arrow button, so it ends up holding the button created last.
	/// </summary>
	private CustomInlayButton btn;  //顶部 按钮
	private int pageIndex;
	private int pageCount;
	private UILabel pageLabel; //页数标签
	/// <summary>
	/// Page of the hole grid, kept at 0 or 1 by OnLeftRightClick.
	/// </summary>
	private int topPageIndex;
	
	private UILabel tipsLabel;
	
	/// <summary>
	/// Set to 1 when a drop targets one of the last three holes, the special group, and sent as
	/// "isSpecial" with the request.
	/// </summary>
	public static int isSpecial;//是否是特殊孔
	
	public InlayWindow() {
       instance = this;
	}
	
	protected override void OnStart() {
		base.OnStart();	
        // cellList is created before initUI, which fills it and then calls SetEquipData on it.
        cellList=new List<InlayCell>();
		setSize(1038, 598);                      //窗口创建时设置大小
       	AppFacade.getInstance().RegisterMediator(new InlayMediator(this));
		initUI();
	}
	
	private void initUI(){
		// Without the config nothing is built and SetListData is never scheduled, leaving cellList
		// empty.
		if(IntensifyConfig.getConfig()==null)return;
		objData=JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"10") as Dictionary<string,object>;
		openList=JsonUtil.getMiniObject(objData,"insert_hole_num") as List<object>;
		typeConfig=JsonUtil.getMiniObject(objData,"attr_type") as List<object>;
        dragParent = content.transform;

		bgSprite=UICreate.creategroupSprite(imageContain.gameObject,"defaultBoard3",350,-335,614,494,1,2,32,25);
		bgSprite.name="bgSprite";
		bgSprite.depth=0;
		
		groupSprite sp1 = UICreate.creategroupSprite(imageContain.gameObject,"defaultBaseboard1",350,-452,590,132,0,2,92,50);
		sp1.name="bgSprite1";
		sp1.depth=0;
		
		GameObject go=new GameObject();
        equipPanel = go.AddComponent<PlayerEquipPanel>();
        equipPanel.name = "PlayerequipPanel";
		equipPanel.showType=1;
		PlayerEquipPanel.type=HandleType.Inlay;
        equipPanel.transform.parent = content.transform;
        equipPanel.transform.localPosition = new Vector3(680, -55, 0);
		
		//顶部拖拽区域
		go=UICreate.createGameObject(content,0,0,0);
		topPanel = go.AddComponent<UIPanel>();
		topPanel.name="topPanel";
		topPanel.depth=getParentDepth()+2;
		topPanel.clipping=UIDrawCall.Clipping.SoftClip;
		// SoftClip to this region shows one page of holes at a time; jumpToPage scrolls it
		// sideways.
		topPanel.baseClipRegion=new Vector4(345,-210,515,260);

        GameObject go1 = UICreate.createGameObject(content, 70, -190, 0);
        // Mirroring the parent with x scale -1 turns the shared arrow sprite to point the other
        // way.
        go1.transform.localScale = new Vector2(-1, 1);
        btn = UICreate.createCustomInlayButton(go1,"topLeft","arrow","arrow","",0,0,OnLeftRightClick);
		btn.setDepth(2);
		btn.setSize(33,56);
	       
		float posX = 0;
		float posY = 0;			
        int col = 2;           //几行
        int row = 4;           //几列
        int rowCol = col * row;
		// Holes go 4 to a row and 2 rows to a page, 8 per page, each later page shifted 540 to the
		// right; for example i = 9 gives x = 145 + 135 + 540 = 820 and y = -130, the first row of
		// the second page.
		for(int i=0;i<openList.Count;i++){
            cell = UICreate.create<InlayCell>(topPanel.gameObject);
            cell.w = 80;
            cell.h = 80;
			cell.cellSeqIndex=i;
			cell.name="inlayCell_"+i;
            posX = 145 + 135*(i%4) + i / rowCol * 135 * row;
            posY =-130 - 120 * (i / 4 % col);
            cell.transform.localPosition = new Vector3(posX, posY);
            cellList.Add(cell);
		}

       btn = UICreate.createCustomInlayButton(content,"topRight","arrow","arrow","",631,-190,OnLeftRightClick);
       btn.setDepth(2);
       btn.setSize(33,56);

       GameObject go2 = UICreate.createGameObject(content, 70, -400, 0);
       go2.transform.localScale = new Vector2(-1, 1);
       btn = UICreate.createCustomInlayButton(go2,"leftArrow","arrow","arrow","",0,0,OnLeftRightClick);
       btn.setDepth(2);
       btn.setSize(33,56);
		
		dragList=new DragList(content,new Vector4(208,-19,528,116),DragList.Vertical,"dragList");
		dragList.setCell<InlayCell>(115,105,1,5);
		dragList.setLocation(140,-388,-1);
		dragList.setBarVisible(false);
		dragList.depth = PopupUtil.getNewDepth();
		
		btn = UICreate.createCustomInlayButton(content,"rightArrow","arrow","arrow","",631,-400,OnLeftRightClick);
		btn.setDepth(2);
		btn.setSize(33,56);

		// Shows "current / total" pages of the bottom list.
		pageLabel=UICreate.createLabel(content,"",0,0,100,30,20);
		pageLabel.name="pageLabel";
		pageLabel.pivot=UIWidget.Pivot.Center;
		pageLabel.transform.localPosition=new Vector3(350,-490,0);
		pageLabel.depth=3;
		
        go = new GameObject();
        buttonList = go.AddComponent<ButtonList>();
		buttonList.name="ButtonList";
		go.layer = content.layer;
		buttonList.transform.parent=content.transform;
		buttonList.setType(7,"EquipInlay");
		
		ruleLabel=UICreate.CreateUnderlineLabel(content,LanUtil.getValue(100582),65,-490,OnTipsClick);
		ruleLabel.name="ruleLabel";
		ruleLabel.depth=3;
		
		getMaterial=UICreate.CreateUnderlineLabel(content,LanUtil.getValue(100574),545,-490,OnTipsClick);
		getMaterial.name="getMaterial";
		getMaterial.depth=3;
		
		tipsLabel=UICreate.createColorLabel(content,LanUtil.getValue("107656"),85,-70);
		tipsLabel.name="tipsLabel";
		tipsLabel.depth=3;
		
		// Opens on the first occupied equipment slot from 1 to 12, which also sets currentVo; if
		// no slot is filled currentVo keeps whatever value it already had.
		for(int l=1;l<=12;l++){
			if(PlayerInfoUtil.equipList.ContainsKey(l)){
				SetEquipData(PlayerInfoUtil.equipList[l]);
				break;
			}
		}

		// The gem list is filled half a second later through Invoke; destroy cancels this if the
		// window closes first.
		Invoke("SetListData",0.5f);
    }
	
	/// <summary>
	/// Arrow buttons are told apart by GameObject name; each clamps its page index and then
	/// scrolls, so a click at either end just scrolls back to the same page.
	/// </summary>
	private void OnLeftRightClick(GameObject go){
        switch (go.name)
        {
            case "leftArrow":
                if (pageIndex > 0)
                {
                    pageIndex--;
                }
				jumpToPage();
                break;
            case "rightArrow":
                if (pageIndex < pageCount - 1)
                {
                    pageIndex++;
                }
				jumpToPage();
                break;
            case "topLeft":
                if (topPageIndex > 0)
                {
                   topPageIndex--;
                }
				jumpToPage(true);
                break;
            case "topRight":
                // There are only two hole pages, so the top index stops at 1.
                if (topPageIndex < 1)
                {
                   topPageIndex++;
                }
				jumpToPage(true);
                break;
            default:
                break;
        }
    }
	
	private void jumpToPage(Boolean top=false){
		if(!top){
			// The bottom list moves 528 per page, the width given to its clip region, while the
			// hole panel moves 515 per page.
			SpringPanel.Begin(dragList.uiPanel.gameObject,new Vector3(-528 * pageIndex, 0, 0), 15f);
			pageLabel.text = (pageIndex + 1) + " / " + pageCount;
		}else{
			SpringPanel.Begin(topPanel.gameObject,new Vector3(-515 * topPageIndex, 0, 0), 15f);
		}
	}
	
	/// <summary>
	/// 收到服务器回复后刷新装备框
	/// </summary>
	/// <param name="vo">Vo.</param> check检测装备是否可装
	public bool SetEquipData(EquipVO vo,Boolean check=false) {
		if(!check)currentVo=vo;
		int cellListCountForOpen=cellList.Count;
		int gemIndex=0;//该装备宝石的索引
		int specialIndex=0;//特殊孔的宝石的索引
        for (int i = 0; i < cellListCountForOpen; i++) {
			InlayData data=new InlayData();
            data.type = 1;
            // A hole opens only if all three thresholds are met; for an entry [5, 3, 40] it needs
            // intensify level 5 or more, color 3 or more and use level 40 or more.
            data.isOpen = vo.intensifyLevel >= JsonUtil.getInt(openList, i + ".0") && vo.color >= JsonUtil.getInt(openList, i + ".1") && vo.use_lvl >= JsonUtil.getInt(openList, i + ".2");
			// The level shown to the player for holes 5 and 6 comes from items 1 and 2 of their
			// entry instead of item 0.
			if(i==5)data.openLvl=JsonUtil.getInt(openList,i+".1");
			else if(i==6)data.openLvl=JsonUtil.getInt(openList,i+".2");
			else data.openLvl=JsonUtil.getInt(openList,i+".0");
            data.tranParent = content.transform;
            // gemIndex moves on only when a gem is placed, so the next gem in jewel_list goes to
            // the next open hole.
            if (data.isOpen && gemIndex < vo.jewel_list.Count) {
                if (vo.jewel_list[gemIndex].obj_id != 0) {
                    data.toolVo =	MoreUtil.getVoById(vo.jewel_list[gemIndex].obj_id+"");
					data.toolVo.bind=vo.jewel_list[gemIndex].obj_value;
					data.toolVo.packType = 1;
                    gemIndex++;
                }
            }
            else data.toolVo = null;

			// In the special group, an open hole with a gem left in specialJewel takes that gem
			// over whatever the step above set, and a hole that is closed or has no special gem
			// left is cleared.
			if(i>=cellList.Count-3){
				if(specialIndex<vo.specialJewel.Count&&data.isOpen){
					if(vo.specialJewel[specialIndex].obj_id!=0){
						data.toolVo=MoreUtil.getVoById(vo.specialJewel[specialIndex].obj_id+"");
						data.toolVo.bind=vo.specialJewel[specialIndex].obj_value;
						specialIndex++;
					}	
				}else{
					data.toolVo=null;
				}
			}
			if(!check){
				cellList[i].setValue(data);
				// ResetGrid is told whether the cell belongs to the special group.
				cellList[i].ResetGrid(i>=cellList.Count-3); //调整布局
			}
			//这里的判断条件为找到宝石池是否有可装孔
			if(check&&data.isOpen&&data.toolVo==null)return true;
        }
		return false;
    }
	/// <summary>
	/// 检测是否可镶嵌
	/// </summary>
	/// <returns><c>true</c>, if inlay was caned, <c>false</c> otherwise.</returns>
	/// <param name="vo">Vo.</param>
	public bool canInlay(EquipVO vo){
		return SetEquipData(vo,true);
	}
	///拖拽List中的2号卡片结束后  由统一方法调用 ，同其他list
	internal void DragImageEnd(Hashtable hashtable) {
        DragImage go = hashtable["self"] as DragImage;
        if (currentVo == null) {
            PutImageBack(go); //若是没有选择装备 则返回
            return;
        }
        // The drop height picks the action: at or above -290 a gem from the bottom list (inlayType
        // 2) is added or swapped, below it a gem taken from a hole (inlayType 1) is removed, and
        // any other combination sends nothing.
        float pY = go.transform.localPosition.y;
        ToolVO prop = go.Value as ToolVO;
		// Reset so a value left by an earlier drop is not sent; isInlay or the nearest-hole scan
		// below sets it again.
		isSpecial=0;
        //镶嵌或则替换宝石
		if (pY >= -290 && go.inlayType == 2) {
            // isInlay checks the hole nearest the drop point: empty means add (operate 1),
            // occupied means replace (operate 3).
            if (isInlay(go)) {
                Hashtable sendParam = new Hashtable();
                sendParam["operate"] = 1;
                sendParam["jewel_src_id"] = 0;
                sendParam["jewel_des_id"] = int.Parse(prop.id);
                sendParam["des_bind"] = prop.bind;
                sendParam["id"] = int.Parse(currentVo.id);
                sendParam["type"] = currentVo.packType;
                sendParam["index"] = currentVo.index;
				sendParam["isSpecial"] = isSpecial;
                AppFacade.getInstance().SendNotification("sAddJewel", sendParam);
            }
			else {
                Hashtable sendParam = new Hashtable();
                sendParam["operate"] = 3;
                int jewel_src_id = 0, src_bind = 0;
                int cellListCountForOpen = cellList.Count;
                // Finds the hole nearest the drop point, subtracting 515 for each page of 8 so
                // positions compare in the scrolled space, and takes that hole's gem id and bind
                // as the gem being replaced.
                float tmpDis = 99999;
                for (int i = 0; i < cellListCountForOpen; i++) {
                    Vector3 tempPos = new Vector3(cellList[i].transform.localPosition.x - 515 * (i / 8), cellList[i].transform.localPosition.y, cellList[i].transform.localPosition.z);
                    float dis = Vector3.Distance(tempPos, go.transform.localPosition);
                    if (dis < tmpDis) {
                        tmpDis = dis;
                        InlayData data = cellList[i].data as InlayData;
                        if (data.toolVo != null) {
							if(i>=cellList.Count-3)isSpecial=1;
                            jewel_src_id = int.Parse(data.toolVo.id);
                            src_bind = data.toolVo.bind;
                        }
                    }
                }
                sendParam["jewel_src_id"] = jewel_src_id;
                sendParam["src_bind"] = src_bind;
                sendParam["jewel_des_id"] = int.Parse(prop.id);
                sendParam["des_bind"] = prop.bind;
                sendParam["id"] = int.Parse(currentVo.id);
                sendParam["type"] = currentVo.packType;
                sendParam["index"] = currentVo.index;
				sendParam["isSpecial"] = isSpecial;
                AppFacade.getInstance().SendNotification("sReplaceJewel", sendParam);
            }
        }
        //卸载宝石
		else if (pY < -290 && go.inlayType == 1) {
            Hashtable sendParam = new Hashtable();
            sendParam["operate"] = 2;
            sendParam["jewel_src_id"] = int.Parse(prop.id);
            sendParam["src_bind"] = prop.bind;
            sendParam["jewel_des_id"] = 0;
            sendParam["id"] = int.Parse(currentVo.id);
            sendParam["index"] = currentVo.index;
            sendParam["type"] = currentVo.packType;
            // For a removal isSpecial becomes 1 when any of the last three holes has no
            // "dragImage" child at this moment.
            for (int i = cellList.Count-3; i < cellList.Count; i++) {
                if (cellList[i].transform.FindChild("dragImage") == null) {
					isSpecial=1;
					break;
                }
            }
			
			sendParam["isSpecial"] = isSpecial;
			
            AppFacade.getInstance().SendNotification("sRemoveJewel", sendParam);
        }
        // The image always goes back to a cell straight away; the actual change shows only after
        // the server reply reaches rInlayEquip.
        PutImageBack(go);
    }
	
    // 拖拽结束后放回原位
    private void PutImageBack(DragImage go) {
        // Images dragged from a hole return to the first hole cell without a "dragImage" child,
        // others to the first such tile of the bottom list; if none is free the image stays where
        // it was dropped.
        if (go.inlayType == 1) {
            int num = cellList.Count;
            for (int i = 0; i < num; i++) {
                cell = cellList[i];
                if (cell.transform.FindChild("dragImage") == null) {
                    go.transform.parent = cell.transform;
                    go.setLocation(0, 0, 0);
					UIPanel giPanel = go.GetComponent<UIPanel>();
					// Any UIPanel on the image is removed so it draws in the cell's panel, and
					// MarkParentAsChanged makes NGUI pick up the new parent.
					if(giPanel!=null)Destroy(giPanel);
                    NGUITools.MarkParentAsChanged(go.gameObject);
                    break;
                }
            }
        } else {
            int num = dragList.getTileList.cellList.Count;
            for (int i = 0; i < num; i++) {
                cell =dragList.getTileList.cellList[i] as InlayCell;
                if (cell.transform.FindChild("dragImage") == null) {
                    go.transform.parent = cell.transform;
                    go.setLocation(0, 0, 0);
					UIPanel giPanel = go.GetComponent<UIPanel>();
					if(giPanel!=null)Destroy(giPanel);
                    NGUITools.MarkParentAsChanged(go.gameObject);
                    break;
                }
            }
        }

    }
    /// <summary>
    /// Returns whether the hole nearest the dragged image is empty, using the same page-adjusted
    /// distance as the replace scan; along the way it sets isSpecial when an empty special hole is
    /// the nearest found so far.
    /// </summary>
    private bool isInlay(DragImage go){
		bool bol=false;
		float tmpDis=99999;
       	int cellListCountForOpen=cellList.Count;
        for (int i = 0; i < cellListCountForOpen; i++) {
            Vector3 tempPos = new Vector3(cellList[i].transform.localPosition.x - 515 * (i / 8), cellList[i].transform.localPosition.y, cellList[i].transform.localPosition.z);
            float dis = Vector3.Distance(tempPos, go.transform.localPosition);
            if (dis < tmpDis) {
                tmpDis = dis;
                InlayData data = cellList[i].data as InlayData;
                if(data.toolVo == null) {
					if(i>=cellList.Count-3)isSpecial=1;
					bol=true;
				}
                else bol=false;
            }
        }
        return bol;
	}
	
	/// <summary>
	/// Fills the bottom list with pack PropsVO items whose id starts with "2011" and pages them 5
	/// at a time, so 12 gems give pageCount 3 and the label "1 / 3"; it then drives the
	/// "EquipInlay" beginner guide.
	/// </summary>
	public void SetListData()
	{
		dragList.dragable(false);
		List<PropsVO> tmpProps=new List<PropsVO>();
		Hashtable htable=PackListUtil.getInstance().getDataProvides();
		foreach (object item in htable.Values) {
			if(item is PropsVO)
				if((item as PropsVO).id.Substring(0,4)=="2011")
					tmpProps.Add(item as PropsVO);
		}
		pageCount=Mathf.CeilToInt(tmpProps.Count/5.0f);
		pageIndex=0;
		RefreshList(tmpProps);
        // During the guide, with no equipment chosen the player is alerted and the window closes,
        // which ends the guide through the callback; at step 0 the first hole's add button is
        // highlighted and NextGuide follows.
        if (NewBieUtil.IsGuiding("EquipInlay")) {
            if (cellList[0].addBtn != null) {
                if (currentVo == null) {
                    OperateAlert.getInstance().show(LanUtil.getValue(107655));
                    NewBieUtil.callBack = () => {
                        TaskPanel.instance.startDelay(2f);
                        NewBieUtil.GuideOver();
                    };
                    NewBieUtil.GuideCloseWindow();
                }
				else if(NewBieUtil.curGuideStep==0) NewBieUtil.ShowGuiding(cellList[0].addBtn, NextGuide, 1, 0.01f);
            }
        }
	}
	
	/// <summary>
	/// Moves the guide on to the first gem in the bottom list, only when that tile has a drag
	/// image, with GuideCloseWindow as the step after it.
	/// </summary>
	private void NextGuide() {
        if (NewBieUtil.IsGuiding() &&dragList.getTileList.cellList.Count>0 && (dragList.getTileList.cellList[0] as InlayCell).dragImage != null) {
            NewBieUtil.curGuideStep++;
            NewBieUtil.callBack = () => {
                TaskPanel.instance.startDelay(2f);
                NewBieUtil.GuideOver();
            };
			NewBieUtil.ShowGuiding((dragList.getTileList.cellList[0] as InlayCell).dragImage, NewBieUtil.GuideCloseWindow, 1, 0.01f);
        }
    }
	
	/// <summary>
	/// Entries are type 2 for the bottom list, unlike type 1 used for holes; each takes its ToolVO
	/// from MoreUtil, and the pack item's count, bind and pack type are written onto it.
	/// </summary>
	private void RefreshList(List<PropsVO> list) {
        list.Sort(ReSort);
        List<object> tmpArr = new List<object>();
        for (int i = 0; i < list.Count; i++) {
            InlayData data = new InlayData();
            data.type =2;
            data.toolVo = MoreUtil.getVoById(list[i].id);
            data.toolVo.counts = list[i].counts;
            data.toolVo.bind = list[i].bind;
            data.toolVo.packType = list[i].packType;
            data.tranParent =content.transform;
            tmpArr.Add(data);
        }
        dragList.setListData(tmpArr);
        pageLabel.text = (pageIndex + 1) + " / " + pageCount;
    }
    /// <summary>
    /// Orders gems by the ninth digit of the id with higher first, then the sixth digit with lower
    /// first, then bind with higher first; ids whose ninth digits are 3 and 2 put the 3 first
    /// whatever their other digits. Every id needs at least nine digits.
    /// </summary>
    private int ReSort(object x, object y) {
        int xId = Convert.ToInt32((x as PropsVO).id);
        int yId = Convert.ToInt32((y as PropsVO).id);
        int xLevel = Convert.ToInt32(xId.ToString().Substring(8, 1));
        int yLevel = Convert.ToInt32(yId.ToString().Substring(8, 1));
        int xArrts = Convert.ToInt32(xId.ToString().Substring(5, 1));
        int yArrts = Convert.ToInt32(yId.ToString().Substring(5, 1));
		if (xLevel!=yLevel) {
			if(xLevel>yLevel)return -1;else return 1;
		} else {
			if(xArrts!=yArrts){
				if(xArrts>yArrts)return 1; else return -1;
			}else{
				if((x as PropsVO).bind>(y as PropsVO).bind) return -1;
				else if((x as PropsVO).bind==(y as PropsVO).bind) return 0;
				else return 1;
			}
		}
    }
	
	/// <summary>
	/// body is the equipment id from the reply, or "0" after an error, which falls back to
	/// currentVo; the matching worn slot from 1 to 12 is redrawn from PlayerData, and the equipment
	/// panel is refreshed. If no slot matches, the holes stay as they are.
	/// </summary>
	internal void rInlayEquip(object body) {
		string ID=body.ToString();
		if(ID=="0")ID=currentVo.id;
		for(int i=1;i<=12;i++){
			if(PlayerInfoUtil.equipList.ContainsKey(i)&&PlayerInfoUtil.equipList[i].id==ID){
				SetEquipData(PlayerData.getInstance().data.equipList[i]);
				break;
			}
		}
		if(equipPanel!=null){
			equipPanel.RefreshData();
		}
    }
	
	///检测宝石规则  与  获得宝石路线
    private void OnTipsClick(GameObject go) {
        // The rule label shows the "rule" text of config section "10"; the other label shows the
        // output description of one fixed item.
        if(go.name =="ruleLabel"){
            String s = JsonUtil.getString(objData,"rule") ;
			TipsPanel.getInstance().ShowWindow(s,LanUtil.getValue(107406),360,280,20,0,0,true);
			
        }else{
            String s2 = MoreUtil.getVoById("201101001").outputDes;
			TipsPanel.getInstance().ShowWindow(s2,"",185,150,22,20,-40,true);
        }
    }
	/// <summary>
	/// Turns clicking on or off for every gem image in the bottom list.
	/// </summary>
	internal void UpdateImageType(bool p) {
        int cellListCount = dragList.getTileList.cellList.Count;
        for (int i = 0; i < cellListCount; i++) {
            cell = dragList.getTileList.cellList[i] as InlayCell;
            if (cell.dragImage != null) cell.dragImage.can_click = p;
        }
    }
	///应用来自仓库打造 是否是特殊孔
	public int isSpecialHole(){
		int index=0;
		for(;index<cellList.Count;index++){
			if(cellList[index].data ==null)continue;
			else if((cellList[index].data as InlayData).toolVo==null&&(cellList[index].data as InlayData).isOpen){
				if(index>=cellList.Count-3)return 1;
				return 0;
			}
		}
		return 0;
	}
	
	public override void destroy()
	{
		// The mediator is removed first so no reply reaches a window being torn down; CancelInvoke
		// below stops a pending SetListData from using the disposed list.
		AppFacade.getInstance().RemoveMediator("InlayMediator");
		if(equipPanel!=null)
		{	
			equipPanel.dispose();
			equipPanel = null;
		}

		
		if(cell != null)
		{
			cell.clean();
			cell = null;
		}
		
		if(cellList != null && cellList.Count > 0)
		{
			for(int i = cellList.Count ,j = 0;j < i;j++)
			{
				cellList[j].clean();
				cellList[j] = null;
			}
			
			cellList.Clear();
			cellList = null;
		}
		
		if(btn != null)
		{
			btn.dispose();
			btn = null;
		}
		
		if(dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}

		CancelInvoke("SetListData");
		isInlayWating=false;
		base.destroy();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip","uiatlas"));
	}
	/// <summary>
	/// Static flag that is cleared whenever the window is destroyed.
	/// </summary>
	public static bool isInlayWating=false;
}
