/*
 * Builds and fills a scrollable detail panel for one equipment item shown inside a CompareWindow.
 * initComponet, run from Start, creates every sprite and label once, and setDatas fills them; if
 * setDatas is called before the widgets exist, its arguments are stored and the call is replayed
 * at the end of initComponet. setDatas lays sections out top to bottom by lowering a shared y
 * cursor, containMAXHeight, and shows optional sections only when the item has that data. When the
 * content is taller than defaultHeight, it clips the panel and makes it draggable, then sizes the
 * window and background to the final cursor. The remaining helpers build colour-tagged text for
 * stats, strengthening bonuses, suit parts and suit bonuses, and space padding.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class MountEquipCompareItem : BasePanel
{
	/// <summary>
	/// Set to true only at the end of initComponet; setDatas reads it to choose between laying out
	/// now and deferring.
	/// </summary>
	public bool isCreate = false;
	/// <summary>
	/// True when setDatas ran before the widgets existed; initComponet then clears it and replays
	/// setDatas with the stored _dressData and Comparewin.
	/// </summary>
	private bool isWaiting = false;

	private UISprite bgSprite;
	private UISprite nameBg;
	private UILabel itemCareerLabel;
	private UILabel itemNameText;
	private UILabel itemPartText;
	private UILabel itemLvlText;

	/// <summary>
	/// Offset taken off the cursor before the first section, and reused to compute the centre and
	/// height of the collider and the clip region.
	/// </summary>
	private int startY = 138;
	/// <summary>
	/// Content whose absolute cursor exceeds this becomes scrollable, and the visible clip region
	/// is then fixed to this height.
	/// </summary>
	private int defaultHeight = 490;//默认表格高度
	/// <summary>
	/// After layout, holds the absolute content height plus 3.
	/// </summary>
	private int maxHeight = 0;
	private ToolImage itemImage;
	private UIPanel uiPanel;//滑动面板
	private BoxCollider bc;//碰撞面板
	private UIDraggablePanel dragPanel;//控制滑动面板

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
	/// Running y cursor, negative going down. setDatas subtracts from its current value without
	/// resetting it, so whatever the caller leaves here is the starting point.
	/// </summary>
	public int containMAXHeight;//预滑动面板高度
	private ToolVO thisvo;
	private GameObject go;
	private double equipScore;
	private EquipVO tempVO;

	private CustomInlayButton downBtn;
	private CustomInlayButton upBtn;

	/// <summary>
	/// Pending setDatas arguments, together with Comparewin; both are set to null once a layout
	/// finishes.
	/// </summary>
	private ToolVO _dressData;

	private UISprite dressOnSprite;

	private CompareWindow Comparewin;

	void Start()
	{
		initComponet();
	}

	/// <summary>
	/// Must run before setDatas can lay anything out, because every widget setDatas writes to is
	/// created here.
	/// </summary>
	public void initComponet()
	{
		//背景样式
		nameBg = UICreate.createUISprite(this.gameObject, "titleBg6", 175f, -25f);
		nameBg.SetDimensions(300, 30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;

		// The top-left pivot makes the later SetDimensions call grow the board right and down from
		// (15, -42), so the flower corners can be placed from its width and height.
		bgSprite = UICreate.createUISprite(this.gameObject, "defaultBoard1", 0f, 0f);
		bgSprite.pivot = UIWidget.Pivot.TopLeft;
		bgSprite.transform.localPosition = new Vector3(15f, -42f);
		bgSprite.name = "bg";
		bgSprite.depth = 0;
		
		// Five corner ornaments are mirrored and rotated through negative scale and Z rotation;
		// their positions are set in setDatas once the board size is known.
		flowBoard5 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0f, 0f);
		flowBoard5.SetDimensions(84, 46);
		flowBoard5.transform.localScale = new Vector2(-1, -1);
		flowBoard5.transform.localEulerAngles = new Vector3(0, 0, 140);
		flowBoard5.depth = bgSprite.depth;
		flowBoard4 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0f, 0f);
		flowBoard4.SetDimensions(84, 46);
		flowBoard4.transform.localScale = new Vector2(-1, 1);
		flowBoard4.transform.localEulerAngles = new Vector3(0, 0, -140);
		flowBoard4.depth = bgSprite.depth;
		flowBoard3 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0f, 0f);
		flowBoard3.SetDimensions(84, 46);
		flowBoard3.transform.localEulerAngles = new Vector3(0, 0, 140);
		flowBoard3.depth = bgSprite.depth;
		flowBoard2 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0f, 0f);
		flowBoard2.SetDimensions(32, 25);
		flowBoard2.depth = bgSprite.depth;
		flowBoard1 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0f, 0f);
		flowBoard1.SetDimensions(32, 25);
		flowBoard1.transform.localScale = new Vector2(-1, -1);
		flowBoard1.depth = bgSprite.depth;

		//名称
		itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30);
		itemNameText.alignment = NGUIText.Alignment.Left;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(175f, -25, 0);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;
		
		go = UICreate.createGameObject(this.gameObject);
		itemImage = go.AddComponent<ToolImage>();
		go.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(65f, -90f, 0f);
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		itemImage.enable = false;
		
		itemCareerLabel = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30);
		itemCareerLabel.transform.localPosition = new Vector3(115f, -70f, 0f);
		itemCareerLabel.name = "itemCareerLabel";
		itemCareerLabel.depth = 2;
		
		itemLvlText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30);
		itemLvlText.transform.localPosition = new Vector3(115f, -92f, 0f);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;
	    
		itemPartText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30);
		itemPartText.transform.localPosition = new Vector3(115f, -114f, 0f);
		itemPartText.name = "itemPartText";
		itemPartText.depth = 2;

		dressOnSprite = UICreate.createUISprite(this.gameObject, "dressOn", 275f, -90f);
		dressOnSprite.SetDimensions(108, 79);
		dressOnSprite.depth = 5;
		dressOnSprite.name = "dressOnSprite";

		// The section labels and separators below are parented to this panel so they clip and drag
		// together; its depth is taken from PopupUtil.getNewDepth.
		uiPanel = UICreate.createGameObject(this.gameObject).AddComponent<UIPanel>();
		uiPanel.name = "UIPanel";
		uiPanel.depth = PopupUtil.getNewDepth();

		// Each section label uses ResizeHeight with a width of 300, so printedSize.y gives the
		// wrapped text height that setDatas subtracts to move the cursor.
		itemGradeText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30);
		itemGradeText.pivot = UIWidget.Pivot.Left;
		itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemGradeText.SetDimensions(300, 0);
		itemGradeText.spacingY = 4;
		itemGradeText.name = "itemGradeText";
		
		separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
		separatorSprite2.SetDimensions(300, 3);
		separatorSprite2.name = "separatorSprite2";
		
		itemProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30);
		itemProText.pivot = UIWidget.Pivot.Left;
		itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemProText.SetDimensions(300, 0);
		itemProText.spacingY = 4;
		itemProText.name = "itemProText";
		
		// The optional sections and their separators start hidden; setDatas turns on only those
		// the item has data for.
		separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
		separatorSprite3.SetDimensions(300, 3);
		separatorSprite3.gameObject.SetActive(false);
		separatorSprite3.name = "separatorSprite3";
		
		itemSuperProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30);
		itemSuperProText.pivot = UIWidget.Pivot.Left;
		itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemSuperProText.SetDimensions(300, 0);
		itemSuperProText.spacingY = 4;
		itemSuperProText.name = "itemSuperProText";
		itemSuperProText.gameObject.SetActive(false);
		
		separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
		separatorSprite6.SetDimensions(300, 3);
		separatorSprite6.name = "separatorSprite6";
		separatorSprite6.gameObject.SetActive(false);

		itemWashLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30);
		itemWashLabel.pivot = UIWidget.Pivot.Left;
		itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemWashLabel.SetDimensions(300, 0);
		itemWashLabel.spacingY = 4;
		itemWashLabel.name = "itemWashLabel";
		itemWashLabel.gameObject.SetActive(false);
		
		separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
		separatorSprite4.SetDimensions(300, 3);
		separatorSprite4.name = "separatorSprite4";
		separatorSprite4.gameObject.SetActive(false);

		itemInlayLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30);
		itemInlayLabel.pivot = UIWidget.Pivot.Left;
		itemInlayLabel.SetDimensions(300, 0);
		itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemInlayLabel.spacingY = 4;
		itemInlayLabel.name = "itemInlayLabel";
		itemInlayLabel.gameObject.SetActive(false);
		
		separatorSprite5 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
		separatorSprite5.SetDimensions(300, 3);
		separatorSprite5.name = "separatorSprite5";
		separatorSprite5.gameObject.SetActive(false);
		
		//创建向下按钮
		downBtn = UICreate.createCustomInlayButton(this.gameObject, "downBtn", "down", "down", "", 945
			, -90, new UIEventListener.VoidDelegate(OnBtnClick)
			, "MyUISettings", true);
		downBtn.setDepth(2);
		downBtn.gameObject.SetActive(false);
		downBtn.setSize(30, 20);
		upBtn = UICreate.createCustomInlayButton(this.gameObject, "upBtn", "up", "up", "", 945
			, -90, new UIEventListener.VoidDelegate(OnBtnClick)
			, "MyUISettings", true);
		upBtn.setDepth(2);
		upBtn.gameObject.SetActive(false);
		upBtn.setSize(30, 20);
		
		//价格
		itemPriceText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30);
		itemPriceText.pivot = UIWidget.Pivot.Left;
		itemPriceText.name = "itemPriceText";
		// The money icon is a child of the price label, so the position set in setDatas is
		// relative to that label.
		moneySprite = UICreate.createMoneyIcon(itemPriceText.gameObject, 1, 0f, 0f, -0.01f);
		moneySprite.gameObject.SetActive(false);
		
		// The flag is set before the replay so the deferred setDatas call takes its layout branch.
		isCreate = true;
		if(isWaiting) {
			isWaiting = false;
			setDatas(_dressData, Comparewin);
		}

	}

	private void OnBtnClick(GameObject go)
	{
	}

	/// <summary>
	/// Lays out one item and resizes fw to fit. dressData must be an EquipVO, because tempVO is
	/// dereferenced without a null check.
	/// </summary>
	public void setDatas(ToolVO dressData, CompareWindow fw)
	{
		_dressData = dressData;
		Comparewin = fw;
		if(!isCreate) {
			isWaiting = true;
		} else {
			// Starts the layout startY below the current cursor; for example, a cursor of 0
			// becomes -138.
			containMAXHeight -= startY;
			tempVO = dressData as EquipVO;
			itemImage.Value = tempVO;
			itemCareerLabel.text = "[93d7fe]" + LanUtil.getValue(110921) + "[-]";
			itemPartText.text = LanUtil.StringProfile("[93d7fe]" + LanUtil.getValue(100557), "[-]"
				, LanUtil.getValue(110909 + MountEquipUtil.getPart(tempVO.id)));
			itemNameText.text = ToolUtil.getEquipItemName(tempVO);
			itemLvlText.text = "[93d7fe]" + LanUtil.getValue("100546") + "[-]" + tempVO.use_lvl;
			itemGradeText.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
			
			equipScore = 0;
			int part = ToolUtil.getEquipsPart(tempVO.id);
			equipScore = IntensifyUtil.GetForce(tempVO);
			// Appends to whatever text the grade label already holds. Weapons get a second line
			// with luckValue.
			itemGradeText.text += LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(105452), "[-]", ((int)equipScore).ToString());
			if (part == ToolUtil.PART_WEAPON) {
				itemGradeText.text += "\n[93d7fe]" + LanUtil.getValue(107034) + "[-]" + tempVO.luckValue;
			}
			
			// Moves the cursor down by the printed height plus 3; for example, a 26-pixel label at
			// -138 leaves the cursor at -167.
			containMAXHeight -= (int)itemGradeText.printedSize.y + 3;
			separatorSprite2.transform.localPosition = new Vector3(175f, containMAXHeight, 0f);
			
			containMAXHeight -= 5;
			// Runs only when the stats label already has text when this method starts.
			if(itemProText.text != "") {
				itemProText.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
				separatorSprite3.gameObject.SetActive(true);
				containMAXHeight -= (int)itemProText.printedSize.y - 20;
				separatorSprite3.transform.localPosition = new Vector3(175f, containMAXHeight, 0f);
			}
			itemProText.text = LanUtil.getValue(107029) + "\n";
			// The label ends up holding equipDetail's lines, which replace the assignment just
			// above.
			itemProText.text = equipDetail(tempVO);	
			itemProText.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
			separatorSprite3.gameObject.SetActive(true);
			// Lowers the cursor by the printed height minus 20; for example, a 100-pixel block
			// moves the cursor down 80.
			containMAXHeight -= (int)itemProText.printedSize.y - 20;
			separatorSprite3.transform.localPosition = new Vector3(175f, containMAXHeight, 0f);
			
			containMAXHeight -= 5;
			// Shown only when the list is non-empty and its first entry's currPro is nonzero. Each
			// line gives the name, the current value, and the min-max range in full-width
			// brackets.
			if(tempVO.superInfo.Count > 0 && tempVO.superInfo[0].currPro != 0 ) {
				itemSuperProText.gameObject.SetActive(true);
				itemSuperProText.text = LanUtil.getValue(107030) + "\n";
				separatorSprite6.gameObject.SetActive(true);
				for(int i = 0; i < tempVO.superInfo.Count; i++) {
					EquipWashGroupVO vo = tempVO.superInfo[i];
					itemSuperProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(vo.attribute_type) + ":", "00ff00")
						+ vo.currPro + "（" + vo.minPro + "-" + vo.maxPro + "）";
					if(i < tempVO.superInfo.Count-1) itemSuperProText.text += "\n";
				}
				itemSuperProText.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
				containMAXHeight -= (int)itemSuperProText.printedSize.y + 5;
				separatorSprite6.transform.localPosition = new Vector3(175f, containMAXHeight, 0f);
				containMAXHeight -= 5;
			}
			
			// Wash entries go two per line. After an odd index a newline is added; after an even
			// index getSpaceByStr pads by the value's digit count. An even count lowers the cursor
			// 17 less than the printed height.
			if(tempVO.isWashed()) {
				if(tempVO.washInfo.currWashInfo[0].currPro != 0) {
					itemWashLabel.gameObject.SetActive(true);
					itemWashLabel.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
					itemWashLabel.text = LanUtil.getValue(107031) + "\n";
					for(int i = 0; i < tempVO.washInfo.currWashInfo.Count; i++) {
						EquipWashGroupVO vo = tempVO.washInfo.currWashInfo[i];
						itemWashLabel.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(vo.attribute_type) + ":" + vo.currPro
							, ToolUtil.QuasInt[vo.color]);
						if(i % 2 != 0) itemWashLabel.text += "\n";
						else itemWashLabel.text += getSpaceByStr(vo.currPro.ToString());
					}
					if(tempVO.washInfo.currWashInfo.Count % 2 == 0) containMAXHeight -= (int)itemWashLabel.printedSize.y - 17;
					else containMAXHeight -= (int)itemWashLabel.printedSize.y;

					separatorSprite4.gameObject.SetActive(true);
					separatorSprite4.transform.localPosition = new Vector3(175f, containMAXHeight, 0f);
				}
			}
			
			// Each gem is looked up by obj_id. Its name is followed by every proList pair, read as
			// a list whose element 0 is the property key and element 1 the value.
			if(tempVO.jewel_list.Count > 0) {
				containMAXHeight -= 5;
				itemInlayLabel.gameObject.SetActive(true);
				itemInlayLabel.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
				itemInlayLabel.text = LanUtil.getValue(107032) + "\n";
				for(int i = 0; i < tempVO.jewel_list.Count; i++) {
					ToolVO gem = MoreUtil.getVoById(tempVO.jewel_list[i].obj_id.ToString());
					itemInlayLabel.text += gem.name + "     ";
					for(int j = 0; j < gem.proList.Count; j++) {
						List<object> jewelData = gem.proList[j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName(jewelData[0].ToString()) + "："
							+ jewelData[1];
					}
					if(i < tempVO.jewel_list.Count - 1) itemInlayLabel.text += "\n";
				}
				containMAXHeight -= (int)itemInlayLabel.printedSize.y;
				separatorSprite5.gameObject.SetActive(true);
				separatorSprite5.transform.localPosition = new Vector3(175f, containMAXHeight, 0f);
			}

			// With no regular gems but some special ones, only the heading is written, and the
			// cursor drops a fixed 24.
			if(tempVO.jewel_list.Count <= 0 && tempVO.specialJewel.Count > 0) {
				containMAXHeight -= 5;
				itemInlayLabel.gameObject.SetActive(true);
				itemInlayLabel.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
				itemInlayLabel.text = LanUtil.getValue(107032);
				containMAXHeight -= 24;
			} 

			// Special gems with a nonzero obj_id are appended to the same inlay label, after any
			// regular gems. Each lowers the cursor a fixed 24, and the separator follows the last
			// one.
			for(int i = 0; i < tempVO.specialJewel.Count; i++) {
				if(tempVO.specialJewel[i].obj_id != 0) {
					ToolVO gem = MoreUtil.getVoById(tempVO.specialJewel[i].obj_id.ToString());
					
					itemInlayLabel.text += "\n" + gem.name + "     ";
					for(int j = 0; j < gem.proList.Count; j++) {
						List<object> jewelData = gem.proList[j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName(jewelData[0].ToString()) + "："
							+ jewelData[1];
					}
					containMAXHeight -= 24;
					
					separatorSprite5.gameObject.SetActive(true);
					separatorSprite5.transform.localPosition = new Vector3(175f, containMAXHeight, 0f);
				}
			}

			//计算应该有的滑动板高度
			maxHeight = DataUtils.absInt(containMAXHeight) + 3;

			//创建滑动板
			if(DataUtils.absInt(containMAXHeight) > defaultHeight) {
				downBtn.gameObject.SetActive(true);
				upBtn.gameObject.SetActive(true);

				uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
				int centerX = fw.w / 2;
				int centerY = - (DataUtils.absInt(containMAXHeight) + startY) / 2;
				int cellY = DataUtils.absInt(containMAXHeight) - startY;
				int cellX = fw.w;
				
				bc = uiPanel.gameObject.AddComponent<BoxCollider>();
				bc.center = new Vector3(centerX, centerY);
				bc.size = new Vector3(cellX, cellY);
				
				// From here on, the price, buttons and window size are placed as if the content
				// were exactly defaultHeight tall.
				containMAXHeight = - defaultHeight;
				centerX = fw.w / 2;
				centerY = - (DataUtils.absInt(containMAXHeight) + startY) / 2;
				cellY = DataUtils.absInt(containMAXHeight) - startY;
				cellX = fw.w;
				uiPanel.baseClipRegion = new Vector4(centerX, centerY, cellX, cellY);
				
				dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
				// A scale of (0, 1, 0) limits dragging to the vertical axis. UIDragPanelContents
				// on the same object lets drags on the collider move the panel.
				dragPanel.scale = new Vector3(0f, 1f, 0f);
				
				uiPanel.gameObject.AddComponent<UIDragPanelContents>();
			}
			
			// The price row sits 10 below the content, and the arrow buttons sit at x 270 and 305
			// on that row.
			containMAXHeight -= 10;
			itemPriceText.transform.localPosition = new Vector3(30f, (float)(containMAXHeight - 2), 0);
			downBtn.setLocation(270, containMAXHeight - 10, -10);
			upBtn.setLocation(305, containMAXHeight - 10, -10);
			
			// A positive price shows the amount and a "money_" sprite chosen by sellMoneyType;
			// otherwise fallback text is shown and the icon is hidden.
			if(tempVO.sysPrice > 0) {
				itemPriceText.text = LanUtil.getValue(105501) + "    " + tempVO.sysPrice;
				moneySprite.spriteName = "money_" + tempVO.sellMoneyType;
				moneySprite.transform.localPosition = new Vector3(65f, -10f, 0f);
				moneySprite.gameObject.SetActive(true);
			} else {
				itemPriceText.text = LanUtil.getValue(105502);
				moneySprite.gameObject.SetActive(false);
			}

			// Adds a 35 margin, then sizes the window from the absolute cursor; for example, -545
			// gives setBGsize(545) and a board 50 shorter at 495, and 30 narrower than fw.w.
			containMAXHeight -= 35;
			fw.setBGsize(DataUtils.absInt(containMAXHeight));
			bgSprite.SetDimensions(fw.w - 30, DataUtils.absInt(containMAXHeight) - 50);   
			// Because the board pivot is top-left, the corners use negative y going down.
			// flowBoard5 takes flowBoard4's width, and both are 84.
			flowBoard1.transform.localPosition = new Vector2(flowBoard1.width/2, flowBoard1.height/-2);
			flowBoard2.transform.localPosition = new Vector2(bgSprite.width - flowBoard2.width/2, bgSprite.height * -1 + flowBoard2.height / 2);
			flowBoard3.transform.localPosition = new Vector2(flowBoard3.width/2 - 6, bgSprite.height * -1 + flowBoard3.height / 2 - 6);
			flowBoard4.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width/2 + 6, bgSprite.height * -1 + flowBoard4.height/2 - 6);
			flowBoard5.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width/2 + 6 , flowBoard5.height / -2 + 6);

			// Clears the pending arguments so a later initComponet does not replay them.
			Comparewin = null;
			_dressData = null;
		}
	}

	/// <summary>
	/// Returns "" for anything that is not an EquipVO. Otherwise it emits one green-name,
	/// white-value line for each stat above zero, in a fixed order, each line ending in a newline.
	/// </summary>
	private string equipDetail(ToolVO tempVO) {
		EquipVO tmpVO  = tempVO as EquipVO;
		string str = "";

		if(tmpVO == null) return "";

		if(tmpVO.attack_min > 0) {
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("attack") + "：[-][ffffff]" + tmpVO.attack_min
				+ "[-]\n";
		}
		if(tmpVO.defence_min > 0) {
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("defence") + "：[-][ffffff]" + tmpVO.defence_min
				+ "[-]\n";
		}
		if(tmpVO.hp > 0) {
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("health") + "：[-][ffffff]" + tmpVO.hp
				+ "[-]\n";
		}
		if(tmpVO.hit > 0) {
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("hit") + "：[-][ffffff]" + tmpVO.hit
				+ "[-]\n";
		}
		if(tmpVO.dodge > 0) {
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("dodge") + "：[-][ffffff]" + tmpVO.dodge
				+ "[-]\n";
		}
		if(tmpVO.crit > 0) {
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("crit") + "：[-][ffffff]" + tmpVO.crit
				+ "[-]\n";
		}
		if(tmpVO.toughness > 0) {
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("toughness") + "：[-][ffffff]" + tmpVO.toughness
				+ "[-]\n";
		}
		return str;
	}

	/// <summary>
	/// Reads entry "1" of the strengthening config and finds the refine_result row whose equip_part
	/// matches the item's part. For property pro it returns "+|a-b|", where a and b are columns 0
	/// and 1 at intensifyLevel-1. Example: 120 and 150 gives "+30".
	/// </summary>
	private string equipDetail(ToolVO tempVO, string pro) {
		EquipVO tmpVO = tempVO as EquipVO;
		string str = "";

		if(IntensifyConfig.getConfig() != null) {
			List<string> typeList = IntensifyUtil.getProString();
			Dictionary<string, object> config = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;
			int len = (JsonUtil.getMiniObject(config, "refine_result") as List<object>).Count;
			for(int i = 0; i < len; i++) {
				if(JsonUtil.getInt(config, "refine_result." + i + ".equip_part") == tmpVO.part) {
					Dictionary<string, object> per = JsonUtil.getMiniObject(config, "refine_result." + i) as Dictionary<string, object>;
					// The part must be at least 1, since it indexes intensifyProArray with part -
					// 1.
					List<string> myType = IntensifyUtil.intensifyProArray[tmpVO.part - 1];
					for(int j = 0; j < myType.Count; j++) {
						// At intensifyLevel 0 both values are 0, so the difference is zero and
						// nothing is added.
						int nowIntensifyLevel = tmpVO.intensifyLevel != 0 ? JsonUtil.getInt(per, myType[j] + "." + (tmpVO.intensifyLevel - 1) + ".0") : 0;
						int nextLevelIntensifyLevel = tmpVO.intensifyLevel != 0 ? JsonUtil.getInt(per, myType[j] 
							+ "." + (tmpVO.intensifyLevel - 1) + ".1") : 0;
						if(myType[j] == pro)
						{
							if(DataUtils.absInt(nowIntensifyLevel - nextLevelIntensifyLevel) == 0) {
								break;
							} else {
								str += HtmlUtil.Color("+" + DataUtils.absInt(nowIntensifyLevel - nextLevelIntensifyLevel), "609bfd");
								break;
							}
						}
					}
					break;
				}
			}
		}
		return str;
	}

	/// <summary>
	/// Pads strings of length 1 to 10 with fewer trailing spaces the longer they are; empty strings
	/// and longer strings come back unchanged.
	/// </summary>
	private string get3LengthStrByStr(string str) {
		if(str.Length == 1) {
			return str + "                   ";
		} else if(str.Length == 2) {
			return str + "                 ";
		} else if(str.Length == 3) {
			return str + "                ";
		} else if(str.Length == 4) {
			return str + "              ";
		} else if(str.Length == 5) {
			return str + "            ";
		} else if(str.Length == 6) {
			return str + "          ";
		} else if(str.Length == 7) {
			return str + "        ";
		} else if(str.Length == 8) {
			return str + "      ";
		} else if(str.Length == 9) {
			return str + "   ";
		} else if(str.Length == 10) {
			return str + "  ";
		} else 
			return str;
	}

	/// <summary>
	/// Returns the gap placed after a left-column wash value; lengths 1 to 5 each get their own
	/// width, and any other length gets the default.
	/// </summary>
	private string getSpaceByStr(string str) {
		string space = "          ";
		if(str.Length == 1) {
			space = "             ";
		} else if(str.Length == 2) {
			space = "           ";
		} else if(str.Length == 3) {
			space = "         ";
		} else if(str.Length == 4) {
			space = "       ";
		} else if(str.Length == 5) {
			space = "      ";
		}
		return space;
	}
	
	/// <summary>
	/// Needs tempVO to be set, since the part is derived from tempVO.id.
	/// </summary>
	private string ProType
	{
		get
		{
			return IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(tempVO.id));
		}
	}

	/// <summary>
	/// Walks parts 1 to partLabel.Length-1 and keeps only those whose property name matches
	/// ProType. Each kept part label is coloured with QuasInt[color] or greyed with [7f7f7f].
	/// </summary>
	private string AllEquipSameWithThis (int color) {
		string returnValue = "";

		for (int i = 1; i < ToolUtil.partLabel.Length; i++) {
			if (IntensifyUtil.GetPropertyNameByPart(i) == this.ProType) {
				// For packType 1, every part is coloured when upper_is_suit is 1. Otherwise a part
				// is coloured only when the player's equipped item there has color at least 4,
				// use_lvl at least 20, the suit colour, and a level that meets the suit level (at
				// least it when is_min_level is nonzero, exactly it otherwise).
				if(tempVO.packType == 1) {
					if(tempVO.suitInfo.upper_is_suit == 1) {
						returnValue += FontConfig.makeColorStr(ToolUtil.partLabel [i], ToolUtil.QuasInt [color]) + " ";
					} else { 
						if(PlayerInfoUtil.equipList.ContainsKey(i) && PlayerInfoUtil.equipList[i].color >= 4
						   && PlayerInfoUtil.equipList[i].use_lvl >= 20 && PlayerInfoUtil.equipList[i].color == tempVO.suitInfo.color 
						   && (tempVO.suitInfo.is_min_level != 0 ? PlayerInfoUtil.equipList[i].use_lvl >= tempVO.suitInfo.level :
							   PlayerInfoUtil.equipList[i].use_lvl == tempVO.suitInfo.level)) {
							returnValue += FontConfig.makeColorStr(ToolUtil.partLabel [i], ToolUtil.QuasInt [color]) + " ";
						} else {
							returnValue += "[7f7f7f]" + ToolUtil.partLabel [i] + "[-] ";
						}
					}
				} else {
					// Outside packType 1, only the item's own part is coloured.
					if (i == ToolUtil.getEquipsPart(tempVO.id))
						returnValue += FontConfig.makeColorStr(ToolUtil.partLabel [i], ToolUtil.QuasInt [color]) + " ";
					else
						returnValue += "[7f7f7f]" + ToolUtil.partLabel [i] + "[-] ";
				}
			}
		}
		return returnValue;
	}

	/// <summary>
	/// Each config entry j holds a property key at j.0 and a value at j.1. Entry 0 is formatted
	/// with "3" and a flat value, entry 1 with "6" and a percent. Entries past index 1 add only a
	/// newline separator.
	/// </summary>
	private string SetSuitPro(List<object> config) {
		string returnValue = "";
		
		if (config == null) return "";
		
		for (int j=0;j<config.Count;j++) {
			// Below 6 pieces and not upper suit, entry 0 is white once count reaches 3 and entry 1
			// stays grey; for example, count 4 gives a white line then a grey one.
			if(tempVO.suitInfo.upper_is_suit == 0 && tempVO.suitInfo.count < 6) {
				if(j == 0) {
					returnValue += (tempVO.suitInfo.count < 3 ? "[7f7f7f]" : "[ffffff]") + string.Format(LanUtil.getValue(100562), "3") + "  " 
						+ IntensifyUtil.switchProStringToName(JsonUtil.getString(config, j + ".0")) + "+" 
							+ JsonUtil.getFloat(config, j + ".1") + "[-]";
				} else if(j == 1) {
					returnValue += (tempVO.suitInfo.count < 6 ? "[7f7f7f]" : "[ffffff]") + string.Format(LanUtil.getValue(100562), "6") + "  " 
						+ IntensifyUtil.switchProStringToName(JsonUtil.getString(config, j + ".0")) + "+" 
						+ JsonUtil.getFloat(config, j + ".1") + "%[-]";
				}
			} else if(tempVO.suitInfo.upper_is_suit == 1) {
				if(j == 0) {
					returnValue += "[7f7f7f]" + string.Format(LanUtil.getValue(100562), "3") + "  " 
						+ IntensifyUtil.switchProStringToName(JsonUtil.getString(config, j + ".0")) + "+" 
						+ JsonUtil.getFloat(config, j + ".1") + "[-]" + LanUtil.getValue("108154");
				} else if(j == 1) {
					returnValue += "[ffffff]" + string.Format(LanUtil.getValue(100562), "6") + "  " 
						+ IntensifyUtil.switchProStringToName(JsonUtil.getString(config, j + ".0")) + "+" 
						+ JsonUtil.getFloat(config, j + ".1") + "%[-]";
				}
			} else if(tempVO.suitInfo.count == 6) {
				if(j == 0) {
					returnValue += "[ffffff]" + string.Format(LanUtil.getValue(100562), "3") + "  " 
						+ IntensifyUtil.switchProStringToName(JsonUtil.getString(config, j + ".0")) + "+" 
						+ JsonUtil.getFloat(config, j + ".1") + "[-]";
				} else if(j == 1) {
					returnValue += "[ffffff]" + string.Format(LanUtil.getValue(100562), "6") + "  " 
						+ IntensifyUtil.switchProStringToName(JsonUtil.getString(config, j + ".0")) + "+" 
						+ JsonUtil.getFloat(config, j + ".1") + "%[-]";
				}
			}
			
			if(j < config.Count - 1) returnValue += "\n";
		}
		return returnValue;
	}
}
