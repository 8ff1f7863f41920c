/*
 * Renders one piece of equipment carried in a FlauntVO message as a tooltip-style panel. Start
 * builds every widget once, and setDatas then deserializes the message into a Proto10001, builds
 * an EquipVO from it, fills the labels and stacks the sections downward by lowering the
 * containMAXHeight cursor. If setDatas arrives before the widgets exist, the data is parked and
 * initComponet replays it at its end. When the stacked content is taller than defaultHeight, the
 * section panel becomes a clipped, vertically draggable area with up/down buttons. The parent
 * FlauntWindow and the background are then resized, and the ten star sprites are set from the
 * refine level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FlauntEquip : BasePanel{


	/// <summary>
	/// Becomes true only at the end of initComponet; setDatas reads it to choose between rendering
	/// now and deferring.
	/// </summary>
	public bool isCreate = false;
	/// <summary>
	/// Set by setDatas when it runs before the widgets exist, so that initComponet replays the
	/// stored call.
	/// </summary>
	private bool isWaiting = false;
	
	private UISprite bgSprite;
	private UISprite nameBg;
	
	private UILabel itemCareerLabel;
	private UILabel itemNameText;
	private UILabel itemPartText;
	private UILabel itemLvlText;
	
	private ToolImage itemImage;
	
	private UIPanel uiPanel;
	BoxCollider bc;
	UIDraggablePanel dragPanel;
	
	
	private UILabel itemGradeText;
	private UILabel itemProText;
	private UILabel itemSuperProText;
	private UILabel itemWashLabel;
	private UILabel itemInlayLabel;
	private UILabel itemPriceText;
	
	private UISprite moneySprite;
	private UISprite separatorSprite1;
	private UISprite separatorSprite2;
	private UISprite separatorSprite3;
	private UISprite separatorSprite4;
	private UISprite separatorSprite5;
	private UISprite separatorSprite6;
	
	private UISprite flowBoard1;
	private UISprite flowBoard2;
	private UISprite flowBoard3;
	private UISprite flowBoard4;
	private UISprite flowBoard5;
	
	/// <summary>
	/// Top of the variable sections: the stars sit at y -145 and the first separator at -162, so
	/// setDatas starts the cursor at -168. Also used in the collider and clip-region math.
	/// </summary>
	private int startY = 168;
	
	/// <summary>
	/// Content taller than this, as an absolute y, turns on clipping and scrolling, and the clip
	/// window is cut to this height.
	/// </summary>
	private int defaultHeight = 490;
	/// <summary>
	/// Running vertical cursor in local y. It only moves downward (more negative) as each section
	/// is placed, and its final absolute value becomes the window height.
	/// </summary>
	public int containMAXHeight = 0;
	private int maxHeight = 0;
	
	private UISprite tempStarSprite;
	
	//品阶星
	private List<UISprite> spriteList;
	
	/// <summary>
	/// thisvo and flawin hold the arguments of a deferred setDatas call and are cleared once
	/// rendering finishes.
	/// </summary>
	private FlauntVO thisvo;
	private GameObject go;
	
	private double equipScore = 0;
	
	private CustomInlayButton downBtn;
	private CustomInlayButton upBtn;
	
	private FlauntWindow flawin;
	/// <summary>
	/// spriteList must be allocated before initComponet, because the star loop adds to it and would
	/// throw on a null list.
	/// </summary>
	void Start () {
		spriteList = new List<UISprite>();
		initComponet();
	}
	
	/**
	 * 初始化组件对象
	 */
	public void initComponet(){
		// Sits at the same point (175,-25) as itemNameText, which is drawn one depth above it.
		nameBg = UICreate.createUISprite(gameObject,"titleBg6",175,-25);
		nameBg.SetDimensions(300,30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;
		
		// The top-left pivot makes the later SetDimensions grow the board right and down from
		// (15,-42), and the corner decorations are positioned from that origin.
		bgSprite = UICreate.createUISprite(this.gameObject,"defaultBoard1",0,0);
		bgSprite.pivot = UIWidget.Pivot.TopLeft;
		bgSprite.transform.localPosition = new Vector3(15,-42,0);
		bgSprite.name = "bg";
		bgSprite.depth = 0;

		
		// The five decorations are children of bgSprite. Negative scale and rotation mirror the
		// same artwork for different corners, and their positions are set only at the end of
		// setDatas, once the board size is known.
		flowBoard5 = UICreate.createUISprite(bgSprite.gameObject,"flowerDecorate0",0,0);
		flowBoard5.SetDimensions(84,46);
		flowBoard5.transform.localScale = new Vector2(-1f,-1f);
		flowBoard5.transform.localEulerAngles = new Vector3(0,0,140);
		flowBoard5.depth = bgSprite.depth;
		
		flowBoard4 = UICreate.createUISprite(bgSprite.gameObject,"flowerDecorate0",0,0);
		flowBoard4.SetDimensions(84,46);
		flowBoard4.transform.localScale = new Vector2(-1f,1f);
		flowBoard4.transform.localEulerAngles = new Vector3(0,0,-140);
		flowBoard4.depth = bgSprite.depth;
		
		flowBoard3 = UICreate.createUISprite(bgSprite.gameObject,"flowerDecorate0",0,0);
		flowBoard3.SetDimensions(84,46);
		flowBoard3.transform.localEulerAngles = new Vector3(0,0,140);
		flowBoard3.depth = bgSprite.depth;
		
		
		flowBoard2 = UICreate.createUISprite(bgSprite.gameObject,"flowerDecorate1",0,0);
		flowBoard2.SetDimensions(32,25);
		flowBoard2.depth = bgSprite.depth;
		
		flowBoard1 = UICreate.createUISprite(bgSprite.gameObject,"flowerDecorate1",0,0);
		flowBoard1.SetDimensions(32,25);
		flowBoard1.transform.localScale = new Vector2(-1f,-1f);
		flowBoard1.depth = bgSprite.depth;
		
		itemNameText = UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(175,-25,0);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;
		
		// The icon lives on its own child object. Item count and interaction are turned off, so it
		// only displays.
		go = UICreate.createGameObject(gameObject,0,0,0);
		itemImage = go.AddComponent<ToolImage>();
		go.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setLocation(65,-90,0);
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		itemImage.enable = false;
		
		itemCareerLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(110290),0,0);
		itemCareerLabel.transform.localPosition = new Vector3(115,-70,0);
		itemCareerLabel.name = "itemCareerLabel";
		itemCareerLabel.depth = 2;
		
		itemLvlText = UICreate.createNormalLabel(gameObject, "");
		itemLvlText.transform.localPosition = new Vector3(115,-92,0);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;
		
		itemPartText = UICreate.createNormalLabel(gameObject, "");
		itemPartText.transform.localPosition = new Vector3(115,-114,0);
		itemPartText.name = "itemPartText";
		itemPartText.depth = 2;
		
		// Creates ten stars 31 px apart, with x running from 37 to 37+9*31 = 316. Their sprite
		// names are replaced in setDatas.
		for(int tempcount = 0;tempcount <10;tempcount++)
		{
			tempStarSprite = UICreate.createUISprite(this.gameObject,"star_0",0,0);
			tempStarSprite.transform.localScale = Vector3.one;
			tempStarSprite.SetDimensions(30,30);
			tempStarSprite.name = "Star_"+tempcount;
			tempStarSprite.transform.localPosition = new Vector3(37+tempcount*31,-145,0);
			
			spriteList.Add(tempStarSprite);
		}
		
		
		
		separatorSprite1 = UICreate.createUISprite(this.gameObject,"cutoffRule2",0,0);
		separatorSprite1.transform.localPosition = new Vector3(175,-162,0);
		separatorSprite1.SetDimensions(300,3);
		separatorSprite1.name = "separatorSprite1";
		
		// The variable-length sections go into a separate UIPanel so they can later be clipped and
		// dragged without moving the header.
		GameObject popup = UICreate.createGameObject(base.gameObject, 0, 0, 0);
		uiPanel = popup.AddComponent<UIPanel>();
		popup.name = "UIPanel";
		uiPanel.depth = PopupUtil.getNewDepth();
		
		// Each section label is left-pivoted with width 300 and ClampContent, so printedSize.y
		// gives the wrapped height that setDatas subtracts from the cursor.
		itemGradeText = UICreate.createNormalLabel(uiPanel.gameObject, "");
		itemGradeText.pivot = UIWidget.Pivot.Left;
		itemGradeText.overflowMethod = UILabel.Overflow.ClampContent;
		itemGradeText.SetDimensions(300,0);
		itemGradeText.spacingY = 4;
		itemGradeText.name = "itemGradeText";
		
		
		separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject,"cutoffRule",0,0);
		separatorSprite2.SetDimensions(300,3);
		separatorSprite2.name = "separatorSprite2";
		
		itemProText = UICreate.createNormalLabel(uiPanel.gameObject, "");
		itemProText.pivot = UIWidget.Pivot.Left;
		itemProText.overflowMethod = UILabel.Overflow.ClampContent;
		itemProText.SetDimensions(300,0);
		itemProText.spacingY = 4;
		itemProText.name = "itemProText";
		
		separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject,"cutoffRule",0,0);
		separatorSprite3.SetDimensions(300,3);
		separatorSprite3.name = "separatorSprite3";
		
		// The optional sections and their separators start hidden and are shown only when the
		// equipment has that kind of data.
		itemSuperProText = UICreate.createNormalLabel(uiPanel.gameObject, "");
		itemSuperProText.pivot = UIWidget.Pivot.Left;
		itemSuperProText.overflowMethod = UILabel.Overflow.ClampContent;
		itemSuperProText.SetDimensions(300,0);
		itemSuperProText.spacingY = 4;
		itemSuperProText.name = "itemSuperProText";
		itemSuperProText.gameObject.SetActive(false);
		
		separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject,"cutoffRule",0,0);
		separatorSprite6.SetDimensions(300,3);
		separatorSprite6.name = "separatorSprite6";
		separatorSprite6.gameObject.SetActive(false);
		
		itemWashLabel = UICreate.createLabel(uiPanel.gameObject, "");
		itemWashLabel.pivot = UIWidget.Pivot.Left;
		itemWashLabel.overflowMethod = UILabel.Overflow.ClampContent;
		itemWashLabel.SetDimensions(300,0);
		itemWashLabel.spacingY = 4;
		itemWashLabel.name = "itemWashLabel";
		itemWashLabel.gameObject.SetActive(false);
		
		separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject,"cutoffRule",0,0);
		separatorSprite4.SetDimensions(300,3);
		separatorSprite4.name = "separatorSprite4";
		separatorSprite4.gameObject.SetActive(false);
		
		itemInlayLabel = UICreate.createLabel(uiPanel.gameObject, "");
		itemInlayLabel.pivot = UIWidget.Pivot.Left;
		itemInlayLabel.SetDimensions(300,0);
		itemInlayLabel.overflowMethod = UILabel.Overflow.ClampContent;
		itemInlayLabel.spacingY = 4;
		itemInlayLabel.name = "itemInlayLabel";
		itemInlayLabel.gameObject.SetActive(false);
		
		separatorSprite5 = UICreate.createUISprite(uiPanel.gameObject,"cutoffRule",0,0);
		separatorSprite5.SetDimensions(300,3);
		separatorSprite5.name = "separatorSprite5";
		separatorSprite5.gameObject.SetActive(false);
		
		
		// Both buttons start hidden and are shown only when content overflows. They share
		// OnBtnClick, which tells them apart by GameObject name, and setDatas moves them next to
		// the price.
		downBtn = UICreate.createCustomInlayButton(this.gameObject,"downBtn","down","down","",945,-90,OnBtnClick,"MyUISettings");
		downBtn.setDepth(2);
		downBtn.gameObject.SetActive(false);
		downBtn.setSize(30,20);
		
		upBtn = UICreate.createCustomInlayButton(this.gameObject,"upBtn","up","up","",945,-90,OnBtnClick,"MyUISettings");
		upBtn.setDepth(2);
		upBtn.gameObject.SetActive(false);
		upBtn.setSize(30,20);
		
		//物品出售价格
		itemPriceText = UICreate.createLabel(gameObject, "");
		itemPriceText.pivot = UIWidget.Pivot.Left;
		itemPriceText.name = "itemPriceText";
		// The money icon is a child of the price label so it moves with it. It stays hidden unless
		// the item has a sell price.
		moneySprite = UICreate.createMoneyIcon(itemPriceText.gameObject,1,0,0,-0.01f,0);
		moneySprite.gameObject.SetActive(false);

		// The flag is set before the replay, so the replayed setDatas takes its rendering branch
		// instead of deferring again.
		isCreate = true;
		if(isWaiting){
			isWaiting = false;
			setDatas(thisvo,flawin);
		}
	}
	
	
	/// <summary>
	/// Springs the section panel with strength 15. Any button not named "downBtn" springs it back
	/// to offset zero.
	/// </summary>
	private void OnBtnClick(GameObject go){
		if(go.name == "downBtn"){
			SpringPanel.Begin(uiPanel.gameObject, new Vector3(0,maxHeight-defaultHeight,0), 15f);
			
		}else{
			SpringPanel.Begin(uiPanel.gameObject, Vector3.zero, 15f);
			
		}
	}

	/// <summary>
	/// 设置装备数据
	/// </summary>
	/// <param name="data">数据内容</param>
	/// <param name="fw">父类模块</param>
	public void setDatas(FlauntVO data,FlauntWindow fw){
		
		FlauntVO vo = data;
		
		// A null message is dropped without being stored, so it is not replayed either.
		if(vo == null) return;
		thisvo = vo;
		flawin = fw;
		// Before initComponet has run, only the arguments are kept; rendering happens when
		// initComponet finishes.
		if(!isCreate){
			isWaiting = true;
		}else{
			containMAXHeight-=startY;
			
			// The message bytes are deserialized as Proto10001, and every field below is read from
			// that result.
			Proto10001 protoDart = MsgUtil.unSerialize(vo.msg,typeof(Proto10001)) as Proto10001;
			
			//装备图片
			ToolVO temptool = new ToolVO();
			
			// The equipment template comes from the item id. The casts to EquipVO below rely on
			// this returning an EquipVO, whose refine level, jewels and wash data are then
			// overwritten from the message.
			temptool = MoreUtil.equip(protoDart.item_id.ToString());
			temptool.bind = protoDart.bind_status;
			(temptool as EquipVO).intensifyLevel = protoDart.refine_level;
			(temptool as EquipVO).jewel_list = protoDart.jewel_lists;
			(temptool as EquipVO).specialJewel = protoDart.special_jewels;
			//本次最后一次洗练信息
			SetEquipWashInfo(temptool as EquipVO, protoDart);
			
			itemImage.Value = temptool;
			
			//职业信息
			itemCareerLabel.text = LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(100585),"[-]",ToolUtil.career[(temptool as EquipVO).career]);
			//部位信息
			itemPartText.text = LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(100557),"[-]",ToolUtil.partLabel[(temptool as EquipVO).part]);
			//名称
			itemNameText.text = ToolUtil.getEquipItemName(temptool as EquipVO);
			//等级
			itemLvlText.text = "[93d7fe]" + LanUtil.getValue("100546") + "[-]" + temptool.use_lvl;
			
			itemGradeText.transform.localPosition = new Vector3(30,containMAXHeight,0);
			
			// The displayed score is compared with the item the player currently wears in the same
			// part, if any. Both scores are cut to int before subtracting, for example 1250.7
			// against 1100.2 shows 1250 and +150.
			int partpos = ToolUtil.getEquipsPart(temptool.id);
			
			EquipVO tempEquipItem = null;
			double maxForce = 0;
			if(PlayerData.getInstance().data.equipList.TryGetValue(partpos, out tempEquipItem)){
				maxForce = IntensifyUtil.GetForce(tempEquipItem);
			}
				
			equipScore = IntensifyUtil.GetForce(temptool);
			if(tempEquipItem != null)
			{
				if(equipScore > maxForce)
				{
					itemGradeText.text += LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(105452) , "[-]" , ((int)equipScore).ToString() , "    [00ff00]+" , ((int)equipScore-(int)maxForce).ToString() , "     ↑[-]");
				}
				else if(equipScore < maxForce)
				{
					itemGradeText.text += LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(105452) , "[-]" , ((int)equipScore).ToString() , "    [ff0000]-" , ((int)maxForce-(int)equipScore).ToString(),"     ↓[-]");
				}else{
					itemGradeText.text += LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(105452) , "[-]" , ((int)equipScore).ToString());
				}
			}else
			{
				itemGradeText.text = LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(105452) , "[-]" , ((int)equipScore).ToString() , "[-]");
			}
			
			// Only weapons get the extra luck line, taken from the message.
			if(partpos == ToolUtil.PART_WEAPON)
			{
				itemGradeText.text += "\n[93d7fe]" + LanUtil.getValue(107034) + "[-]" + protoDart.luck_value;
			}
				 
			// Moves the cursor below the score text's wrapped height plus 3 px of gap, then places
			// the separator there.
			containMAXHeight -= (int)itemGradeText.printedSize.y + 3;
			
			separatorSprite2.transform.localPosition = new Vector3(175,containMAXHeight,0);
			
			containMAXHeight -= 5;
			
			// Starts the base-stats block. A line is added for attack, defence or health only when
			// its value is above zero, padded by get3LengthStrByStr so the refine bonus from
			// equipDetail lines up.
			itemProText.text = LanUtil.getValue(107029) + "\n";
			
			if((temptool as EquipVO).attack_min>0){
				itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("attack")+"：","93d7fe") +get3LengthStrByStr(temptool.attack_min+"-"+temptool.attack_max)+ equipDetail(temptool,"attack") + "\n";
			}
			if((temptool as EquipVO).defence_min>0){
				itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("defence")+"：","93d7fe") + get3LengthStrByStr(temptool.defence_min+"-"+temptool.defence_max) + equipDetail(temptool,"defence") + "\n";
			}
			if((temptool as EquipVO).hp>0){
				itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("health")+"：","93d7fe") + get3LengthStrByStr((temptool as EquipVO).hp.ToString()) + equipDetail(temptool,"health") + "\n";
			}
			
			itemProText.transform.localPosition = new Vector3(30,containMAXHeight,0);
			
			separatorSprite3.gameObject.SetActive(true);
			
			// Moves the cursor 20 px less than the printed height of the stats block.
			containMAXHeight -= (int)itemProText.printedSize.y - 20;
			
			separatorSprite3.transform.localPosition = new Vector3(175,containMAXHeight,0);
			
			containMAXHeight -= 5;
			
			//处理特殊属性
			if((temptool as EquipVO).superInfo.Count>0 && (temptool as EquipVO).superInfo[0].currPro != 0){
				itemSuperProText.gameObject.SetActive(true);
				itemSuperProText.text = LanUtil.getValue(107030) + "\n";
				separatorSprite6.gameObject.SetActive(true);
				for(int i=0;i<(temptool as EquipVO).superInfo.Count;i++){
					EquipWashGroupVO vo2 = (temptool as EquipVO).superInfo[i] as EquipWashGroupVO;
					itemSuperProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(vo2.attribute_type)+":","93d7fe") +vo2.currPro+"（"+vo2.minPro+"-"+vo2.maxPro+"）";
					if(i< (temptool as EquipVO).superInfo.Count-1) itemSuperProText.text += "\n";
				}
				itemSuperProText.transform.localPosition = new Vector3(30,containMAXHeight,0);
				containMAXHeight -= (int)itemSuperProText.printedSize.y+5;
				separatorSprite6.transform.localPosition = new Vector3(175,containMAXHeight,0);
				containMAXHeight -= 5;
			}
			
			//洗练属性
			if((temptool as EquipVO).isWashed()){
				itemWashLabel.gameObject.SetActive(true);
				itemWashLabel.transform.localPosition = new Vector3(30,containMAXHeight,0);
				itemWashLabel.text = LanUtil.getValue(107031) + "\n";
				for(int i=0;i<(temptool as EquipVO).washInfo.currWashInfo.Count;i++){
					EquipWashGroupVO vo2 = (temptool as EquipVO).washInfo.currWashInfo[i] as EquipWashGroupVO;
					if(vo2.currPro>0){
						itemWashLabel.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(vo2.attribute_type)+":" + vo2.currPro.ToString(),ToolUtil.QuasInt[vo2.color]);
						if(i%2 != 0)
							itemWashLabel.text += "\n";
						else
							itemWashLabel.text += getSpaceByStr(vo2.currPro.ToString());
					}
				}
				// With an even entry count the text ends in a newline, and the cursor moves 17 px
				// less than the printed height; with an odd count it moves the full height.
				if((temptool as EquipVO).washInfo.currWashInfo.Count%2 == 0){
					containMAXHeight -= (int)itemWashLabel.printedSize.y - 17;
				}else{
					containMAXHeight -= (int)itemWashLabel.printedSize.y;
				}
				
				separatorSprite4.gameObject.SetActive(true);
				separatorSprite4.transform.localPosition = new Vector3(175,containMAXHeight,0);
			}
			//镶嵌属性
			if((temptool as EquipVO).jewel_list.Count > 0){
				containMAXHeight -= 5;
				itemInlayLabel.gameObject.SetActive(true);
				itemInlayLabel.transform.localPosition = new Vector3(30,containMAXHeight,0);
				itemInlayLabel.text = LanUtil.getValue(107032) + "\n";
				for(int i=0;i<(temptool as EquipVO).jewel_list.Count;i++){
					ToolVO temptoolvo = MoreUtil.getVoById((temptool as EquipVO).jewel_list[i].obj_id.ToString());
					itemInlayLabel.text += temptoolvo.name+"     ";
					for(int j=0;j<temptoolvo.proList.Count;j++){
						List<object> list = temptoolvo.proList[j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName(list[0].ToString()) + "：" + list[1];
					}
					
					if(i < (temptool as EquipVO).jewel_list.Count-1) itemInlayLabel.text += "\n";
				}
				containMAXHeight -= (int)itemInlayLabel.printedSize.y;
				separatorSprite5.gameObject.SetActive(true);
				
				separatorSprite5.transform.localPosition = new Vector3(175,containMAXHeight,0);
			}
			
			// When there are special jewels but no regular ones, only the inlay header is written,
			// at a fixed 24 px, so the loop below can append to it.
			if((temptool as EquipVO).jewel_list.Count<=0 && (temptool as EquipVO).specialJewel.Count >0){
				containMAXHeight -= 5;
				itemInlayLabel.gameObject.SetActive(true);
				itemInlayLabel.transform.localPosition = new Vector3(30,containMAXHeight,0);
				
				itemInlayLabel.text = LanUtil.getValue(107032);
				containMAXHeight -= 24;
			}
			
			// Special jewels whose obj_id is 0 are skipped. Each shown one appends one line, moves
			// the cursor 24 px and pushes separatorSprite5 below it.
			for(int i=0;i<(temptool as EquipVO).specialJewel.Count;i++){
				if((temptool as EquipVO).specialJewel[i].obj_id != 0) {
				ToolVO temptoolvo = MoreUtil.getVoById((temptool as EquipVO).specialJewel[i].obj_id.ToString());
					itemInlayLabel.text += "\n";
					itemInlayLabel.text += temptoolvo.name+"     ";
					for(int j=0;j<temptoolvo.proList.Count;j++){
						List<object> list = temptoolvo.proList[j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName(list[0].ToString()) + "：" + list[1];
					}
					
					containMAXHeight -= 24;
					separatorSprite5.gameObject.SetActive(true);
					separatorSprite5.transform.localPosition = new Vector3(175,containMAXHeight,0);
				}
			}
			
			
			// Overflow case. The collider is sized from the full content and the clip region from
			// defaultHeight. With cursor -700, the collider spans y -168 to -700 (center -434,
			// height 532); after the reset to -490, the clip spans -168 to -490 (center -329,
			// height 322).
			if(DataUtils.absInt(containMAXHeight) > defaultHeight){
				downBtn.gameObject.SetActive(true);
				upBtn.gameObject.SetActive(true);
				uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
				
				int tempC = (fw.w)/2;
				int tempB  = -(DataUtils.absInt(containMAXHeight)+startY)/2;
				int tempA = DataUtils.absInt(containMAXHeight)-startY;
				int tempD = fw.w;
				
				bc = uiPanel.gameObject.AddComponent<BoxCollider>();
				bc.center = new Vector3(tempC,tempB);
				bc.size = new Vector3(tempD,tempA);	
				
				
				// Resetting the cursor puts the price line and buttons directly under the clip
				// window instead of under the hidden content.
				containMAXHeight = -defaultHeight;//手动新建UIPanel则应该以defaultHeight的值来setRegion
				
				tempC = (fw.w)/2;
				tempB = -(DataUtils.absInt(containMAXHeight)+startY)/2;
				tempA = DataUtils.absInt(containMAXHeight)-startY;
				tempD = fw.w;
				 
				uiPanel.baseClipRegion = new Vector4(tempC,tempB,tempD,tempA);
				
				dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
				// A scale of Vector3.up limits dragging to the vertical axis.
				dragPanel.scale = Vector3.up;
				
				uiPanel.gameObject.AddComponent<UIDragPanelContents>();
				
			}
			
			// The price goes 10 px below the last section, and the up/down buttons sit to its
			// right, 10 px lower.
			containMAXHeight -= 10;
			itemPriceText.transform.localPosition = new Vector3(30,containMAXHeight,0);
			downBtn.setLocation(270,containMAXHeight-10,-10);
			upBtn.setLocation(305,containMAXHeight-10,-10);
			
			// A positive sysPrice shows the price and the icon named "money_" plus sellMoneyType.
			// Otherwise a fixed text is shown and the icon is hidden.
			if((temptool as EquipVO).sysPrice>0){
				itemPriceText.text = LanUtil.getValue(105501) + "    " + (temptool as EquipVO).sysPrice;
				moneySprite.spriteName = "money_" + (temptool as EquipVO).sellMoneyType;
				moneySprite.transform.localPosition = new Vector3(65,-10,0);
				moneySprite.MakePixelPerfect();

				moneySprite.gameObject.SetActive(true);
			}else{
				itemPriceText.text = LanUtil.getValue(105502);
				moneySprite.gameObject.SetActive(false);
			}
			
			
			
			// Leaves a 35 px bottom margin before the total height is handed to the window.
			containMAXHeight -= 35;
			
			
			// The window takes the full height. The board is 42 px shorter, matching its -42 y
			// offset, and 30 px narrower than the window, with 15 px on each side given its x of
			// 15.
			fw.setBGsize(DataUtils.absInt(containMAXHeight));
			bgSprite.SetDimensions(fw.width-30,DataUtils.absInt(containMAXHeight)-42);
			
			
			
			
			
			// Corner pieces, placed relative to the board's top-left origin: 1 at top-left, 2 at
			// bottom-right, 3 at bottom-left, 4 at bottom-right pushed 6 px outward, and 5 at
			// top-right.
			flowBoard1.transform.localPosition = new Vector2(flowBoard1.width/2,flowBoard1.height/-2);
			flowBoard2.transform.localPosition = new Vector2(bgSprite.width-flowBoard2.width/2,(bgSprite.height)*-1+flowBoard2.height/2);
			
			flowBoard3.transform.localPosition = new Vector2((flowBoard3.width/2)-6,(bgSprite.height)*-1+flowBoard3.height/2-6);
			flowBoard4.transform.localPosition = new Vector2(bgSprite.width-flowBoard4.width/2+6,(bgSprite.height)*-1+flowBoard4.height/2-6);
			
			flowBoard5.transform.localPosition = new Vector2(bgSprite.width-flowBoard4.width/2+6,flowBoard5.height/-2+6);
			
			// Clears the stored arguments so a later deferred replay cannot reuse them.
			flawin = null;
			thisvo = null;
			
			//星级显示
			var tempstar = (temptool as EquipVO).intensifyLevel;
			
			// Each group of ten refine levels is one star tier. For level 23, starGroup is 2:
			// stars 0–2 use the tier-3 name and stars 3–9 the tier-2 name. Level 0 gives tier 0 on
			// all ten.
			for (var tempcount = 0; tempcount < 10; tempcount++)
			{
				var starGroup = tempstar/10;
				if(tempcount<(tempstar%10)){
					spriteList[tempcount].spriteName = LanUtil.StringProfile("equipStar",(starGroup+1).ToString());
				}else
				{
					spriteList[tempcount].spriteName = LanUtil.StringProfile("equipStar",starGroup.ToString());
				}
			}
			
		}
	}
	/**
	 * 通过VO获取加成数据
	 * @param tempVO
	 * @param pro
	 * @return 
	 * */
	private string equipDetail(ToolVO tempVO,string pro){

		// Returns the refine bonus for one stat as a coloured "+n", or an empty string. It finds
		// the refine_result entry under config key "1" whose equip_part matches, takes the stat
		// keys from intensifyProArray[part-1], and reads the value pair at index level-1. For
		// values 120 and 100 it returns "+20". Level 0, a zero difference, no config or no
		// matching part all give an empty result.
		EquipVO eVO = tempVO as EquipVO;
		Dictionary<string,object> dic2;
		string pro2 = "";
		
		if(IntensifyConfig.getConfig() != null){
			IntensifyUtil.getProString();
			dic2 = JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"1") as Dictionary<string,object>;
			int count = (JsonUtil.getMiniObject(dic2,"refine_result") as List<object>).Count;
			for(int i=0;i<count;i++){
				if(JsonUtil.getInt(dic2,"refine_result."+i+".equip_part") == eVO.part){
					Dictionary<string,object> dic3 = JsonUtil.getMiniObject(dic2,"refine_result."+i) as Dictionary<string,object>;
					var indexList = IntensifyUtil.intensifyProArray[eVO.part-1];
					for(var k=0;k<indexList.Count;k++){
						var arr = indexList;
						var index = eVO.intensifyLevel != 0 ? JsonUtil.getInt(dic3,arr[k]+"."+(eVO.intensifyLevel-1)+".0") : 0;
						var index2 = eVO.intensifyLevel != 0 ? JsonUtil.getInt(dic3,arr[k]+"."+(eVO.intensifyLevel-1)+".1") : 0;
						if(indexList[k] == pro){
							if(DataUtils.absInt(index - index2) == 0){
								break;
							}
							pro2 += HtmlUtil.Color("+"+DataUtils.absInt(index - index2).ToString(),"609bfd");
							break;
						}
					}
				}
			}
		}
		
		
		return pro2;
	}
	
	/// <summary>
	/// Right-pads a stat value by its length so the bonus column lines up, for example "10-20"
	/// (length 5) gets 12 spaces. Strings of length 0 or over 10 come back unchanged.
	/// </summary>
	private string get3LengthStrByStr(string str){
		if(str.Length == 1){
			return str+"                   ";
		}else if(str.Length == 2){
			return str+"                 ";
		}else if(str.Length == 3){
			return str+"                ";
		}else if(str.Length == 4){
			return str+"              ";
		}else if(str.Length == 5){
			return str+"            ";
		}else if(str.Length == 6){
			return str+"          ";
		}else if(str.Length == 7){
			return str+"        ";
		}else if(str.Length == 8){
			return str+"      ";
		}else if(str.Length == 9){
			return str+"   ";
		}else if(str.Length == 10){
			return str+"  ";
		}else
			return str;
	}
	
	/// <summary>
	/// Padding placed between two wash entries on one line, shorter for longer values. Lengths of 0
	/// or above 5 get the 10-space default.
	/// </summary>
	private string getSpaceByStr(string str){
		string str2 = "          ";
		if(str.Length==1){
			str2 = "             ";
		}else if(str.Length==2){
			str2 = "           ";
		}else if(str.Length==3){
			str2 = "         ";
		}else if(str.Length==4){
			str2 = "       ";
		}else if(str.Length==5){
			str2 = "      ";
		}
		return str2;
	}
	
	/// <summary>
	/// 解析洗练信息
	/// </summary>
	/// <param name="equip"></param>
	/// <param name="data"></param>
	private void SetEquipWashInfo(EquipVO equip, Proto10001 data)
	{
		equip.washInfo = new EquipWashInfo();
		equip.washInfo.processValue = data.base_polish.process_value;
		
		//当前属性
		for (int i = 0; i < data.base_polish.cur_polish_info.equip_polish_info.Count; i++)
		{
			EquipWashGroupVO vo = new EquipWashGroupVO();
			vo.attribute_type = data.base_polish.cur_polish_info.equip_polish_info[i].attr_type;
			vo.color = data.base_polish.cur_polish_info.equip_polish_info[i].color;
			vo.currPro = data.base_polish.cur_polish_info.equip_polish_info[i].cur_value;
			vo.index = data.base_polish.cur_polish_info.equip_polish_info[i].lock_index;
			vo.maxPro = data.base_polish.cur_polish_info.equip_polish_info[i].max_value;
			equip.washInfo.currWashInfo.Add(vo);
		}
		
		//单个属性
		for (int i = 0; i < data.base_polish.single_polish_info.equip_polish_info.Count; i++)
		{
			EquipWashGroupVO vo = new EquipWashGroupVO();
			vo.attribute_type = data.base_polish.single_polish_info.equip_polish_info[i].attr_type;
			vo.color = data.base_polish.single_polish_info.equip_polish_info[i].color;
			vo.currPro = data.base_polish.single_polish_info.equip_polish_info[i].cur_value;
			vo.index = data.base_polish.single_polish_info.equip_polish_info[i].lock_index;
			vo.maxPro = data.base_polish.single_polish_info.equip_polish_info[i].max_value;
			equip.washInfo.singleWashInfo.Add(vo);
		}
		
		//批量属性
		for (int i = 0; i < data.base_polish.batch_polish_info.Count; i++)
		{
			List<EquipWashGroupVO> tlist = new List<EquipWashGroupVO>();
			for (int u = 0; u < data.base_polish.batch_polish_info[i].equip_polish_info.Count; u++)
			{
				EquipWashGroupVO vo = new EquipWashGroupVO();
				vo.attribute_type = data.base_polish.batch_polish_info[i].equip_polish_info[u].attr_type;
				vo.color = data.base_polish.batch_polish_info[i].equip_polish_info[u].color;
				vo.currPro = data.base_polish.batch_polish_info[i].equip_polish_info[u].cur_value;
				vo.index = data.base_polish.batch_polish_info[i].equip_polish_info[u].lock_index;
				vo.maxPro = data.base_polish.batch_polish_info[i].equip_polish_info[u].max_value;
				tlist.Add(vo);
			}
			equip.washInfo.batchWashInfo.Add(tlist);
		}

		//特殊属性
		equip.superInfo = new List<EquipWashGroupVO>();
		for (int i = 0; i < data.extras_attr.equip_polish_info.Count; i++)
		{
			EquipWashGroupVO vo = new EquipWashGroupVO();
			vo.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
			vo.color = data.extras_attr.equip_polish_info[i].color;
			vo.currPro = data.extras_attr.equip_polish_info[i].cur_value;
			vo.index = data.extras_attr.equip_polish_info[i].lock_index;
			//本地配置文件获取属性范围
			List<object> obj = JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"13.ex_proper_data."+vo.attribute_type) as List<object>;
			if(obj != null){
				vo.minPro = Convert.ToInt32(obj[0]);
				vo.maxPro = Convert.ToInt32(obj[1]);
			}
			
			equip.superInfo.Add(vo);
		}
	}
	
}
