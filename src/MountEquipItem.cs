/*
 * Builds and fills a scrollable detail panel for one mount equipment item. initComponet creates
 * every NGUI sprite, label and button once, with the detail sections under a nested UIPanel.
 * setDatas then fills them from an EquipVO and stacks each visible section downward by lowering
 * the shared y cursor containMAXHeight. If setDatas runs before the components exist, its
 * arguments are stored and replayed at the end of initComponet. When the content is taller than
 * defaultHeight, the nested panel is clipped and made draggable, and the down/up buttons spring
 * it; finally the owning ItemDetailWindow background and the corner ornaments are sized to the
 * result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MountEquipItem: BasePanel
{
    /// <summary>
    /// Set true as the last step of initComponet; setDatas checks it to decide whether to defer.
    /// </summary>
    public bool isCreate = false;
    /// <summary>
    /// Set by setDatas when it is called before the components exist; initComponet clears it and
    /// replays setDatas with thisvo and flawin.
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
    private BoxCollider bc;
    private UIDraggablePanel dragPanel;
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
    /// Running y cursor in local units, negative going down. setDatas only subtracts from it and
    /// never resets it, so its value on entry sets where the content starts; from 0 the first
    /// section starts at -138.
    /// </summary>
    public int containMAXHeight = 0;
    
    /// <summary>
    /// Top offset of the scrolling content; also used to size the clip region and drag collider.
    /// </summary>
    private int startY = 138;
    /// <summary>
    /// Content height above which the sections are clipped to this height and scrolling is enabled.
    /// </summary>
    private int defaultHeight = 490;
    /// <summary>
    /// Absolute final content cursor plus 3; OnBtnClick scrolls by maxHeight - defaultHeight.
    /// </summary>
    private int maxHeight = 0;
    
    /// <summary>
    /// Kept only so a deferred setDatas can be replayed; cleared at the end of setDatas.
    /// </summary>
    private ToolVO thisvo;
    private EquipVO tempVO;
    private GameObject go;

    private double equipScore = 0;

    private CustomInlayButton downBtn;			//下拉按钮
    private CustomInlayButton upBtn;             //收回按钮
	
    private ItemDetailWindow flawin;
    // Use this for initialization
    private void Start()
    {
        // Unity calls Start once before the first frame, so any setDatas call made earlier is
        // deferred until this runs.
        initComponet();
    }

    public void initComponet()
    {
        //标题背景
        nameBg = UICreate.createUISprite(gameObject, "titleBg6", 175f, -25f);
        nameBg.SetDimensions(300, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;

        //整体背景
        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBoard1", 0f, 0f);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new Vector3(15f, -42f);
        bgSprite.name = "bg";
        bgSprite.depth = 0;
        // The five ornaments are children of bgSprite and created at its origin; the negative
        // scales and ±140° rotations orient each one for its corner. Their positions depend on
        // bgSprite's final size and are set at the end of setDatas.
        flowBoard5 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0);
        flowBoard5.SetDimensions(84, 46);
        flowBoard5.transform.localScale = new Vector2(-1, -1);
        flowBoard5.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard5.depth = bgSprite.depth;
        flowBoard4 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0);
        flowBoard4.SetDimensions(84, 46);
        flowBoard4.transform.localScale = new Vector2(-1, 1);
        flowBoard4.transform.localEulerAngles = new Vector3(0, 0, -140);
        flowBoard4.depth = bgSprite.depth;
        flowBoard3 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0);
        flowBoard3.SetDimensions(84, 46);
        flowBoard3.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard3.depth = bgSprite.depth;
        flowBoard2 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0);
        flowBoard2.SetDimensions(32, 25);
        flowBoard2.depth = bgSprite.depth;
        flowBoard1 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0);
        flowBoard1.SetDimensions(32, 25);
        flowBoard1.transform.localScale = new Vector2(-1, -1);
        flowBoard1.depth = bgSprite.depth;
        //标题名称
        itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(175f, -25f, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;
        //图标
        go = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(65.0f, -90.0f, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        // The count overlay and interaction are turned off because the icon only shows the item.
        itemImage.enable = false;
        //职业
        itemCareerLabel = UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
        itemCareerLabel.transform.localPosition = new Vector3(115f, -70f, 0);
        itemCareerLabel.name = "itemCareerLabel";
        itemCareerLabel.depth = 2;
        //等级
        itemLvlText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.transform.localPosition = new Vector3(115f, -92f, 0);
        itemLvlText.name = "itemLvlText";
        itemLvlText.depth = 2;
        //部位
        itemPartText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemPartText.transform.localPosition = new Vector3(115f, -114f, 0);
        itemPartText.name = "itemPartText";
        itemPartText.depth = 2;

        //Panel
        uiPanel = UICreate.createGameObject(gameObject, 0, 0, 0).AddComponent<UIPanel>();
        // The detail sections are children of this separate panel, so they can be clipped and
        // dragged without moving the title, icon, price or buttons. PopupUtil supplies its depth.
        uiPanel.name = "UIPanel";
        uiPanel.depth = PopupUtil.getNewDepth();

        //等级评级
        itemGradeText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        // A TopLeft pivot with ResizeHeight and a fixed width of 300 makes the label grow downward
        // from its position, so setDatas can move the cursor down by printedSize.y after filling
        // it.
        itemGradeText.pivot = UIWidget.Pivot.TopLeft;
        itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemGradeText.SetDimensions(300, 0);
        itemGradeText.spacingY = 4;
        itemGradeText.name = "itemGradeText";
        //分割线2
        separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
        separatorSprite2.SetDimensions(300, 3);
        separatorSprite2.name = "separatorSprite2";
        //基础属性
        itemProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemProText.pivot = UIWidget.Pivot.TopLeft;
        itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemProText.SetDimensions(300, 0);
        itemProText.spacingY = 4;
        itemProText.name = "itemProText";
        //分割线3
        separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
        separatorSprite3.SetDimensions(300, 3);
        // The optional sections and their separators start hidden; setDatas activates only the
        // ones the item has data for.
        separatorSprite3.gameObject.SetActive(false);
        separatorSprite3.name = "separatorSprite3";
        //补正属性
        itemSuperProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
        itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemSuperProText.SetDimensions(300, 0);
        itemSuperProText.spacingY = 4;
        itemSuperProText.name = "itemSuperProText";
        itemSuperProText.gameObject.SetActive(false);
        //分割线6
        separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
        separatorSprite6.SetDimensions(300, 3);
        separatorSprite6.name = "separatorSprite6";
        separatorSprite6.gameObject.SetActive(false);
        //洗炼属性
        itemWashLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
        itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemWashLabel.SetDimensions(300, 0);
        itemWashLabel.spacingY = 4;
        itemWashLabel.name = "itemWashLabel";
        itemWashLabel.gameObject.SetActive(false);
        //分割线4
        separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
        separatorSprite4.SetDimensions(300, 3);
        separatorSprite4.name = "separatorSprite4";
        separatorSprite4.gameObject.SetActive(false);
        //宝石
        itemInlayLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
        itemInlayLabel.SetDimensions(300, 0);
        itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemInlayLabel.spacingY = 4;
        itemInlayLabel.name = "itemInlayLabel";
        itemInlayLabel.gameObject.SetActive(false);
        //分割线5
        separatorSprite5 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0f, 0f);
        separatorSprite5.SetDimensions(300, 3);
        separatorSprite5.name = "separatorSprite5";
        separatorSprite5.gameObject.SetActive(false);
        //下拉按钮
        downBtn = UICreate.createCustomInlayButton(gameObject, "downBtn", "down", "down", "", 945, -90,
            OnBtnClick, "MyUISettings", true);
        // Both buttons start hidden and share OnBtnClick, which tells them apart by GameObject
        // name. setDatas always moves them near the bottom but shows them only when the content
        // overflows.
        downBtn.setDepth(2);
        downBtn.gameObject.SetActive(false);
        downBtn.setSize(30, 20);
        //收回按钮
        upBtn = UICreate.createCustomInlayButton(gameObject, "upBtn", "up", "up", "", 945, -90,
            OnBtnClick, "MyUISettings", true);
        upBtn.setDepth(2);
        upBtn.gameObject.SetActive(false);
        upBtn.setSize(30, 20);
		
		// The price label hangs from the root object rather than the clipped panel, so it stays
		// fixed while the sections scroll.
		itemPriceText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.name = "itemPriceText";
        // The money icon is a child of the price label, so it moves with the label and is shown
        // only for a positive price.
        moneySprite = UICreate.createMoneyIcon(this.itemPriceText.gameObject, 1, 0, 0, -0.01f);
        moneySprite.gameObject.SetActive(false);
        // isCreate must be true before the replay below, or setDatas would defer again and return.
        isCreate = true;
        if (isWaiting)
        {
            isWaiting = false;
            setDatas(thisvo, flawin);
        }
    }

    //显示或隐藏Panel
    private void OnBtnClick(GameObject go)
    {
        // downBtn springs the panel up by maxHeight - defaultHeight to reveal the bottom. For
        // example, a cursor of -700 gives maxHeight 703 and an offset of 213. Any other button
        // springs it back to zero; 15 is the spring strength.
        if (go.name == "downBtn")
        {
            SpringPanel.Begin(uiPanel.gameObject, new Vector3(0, maxHeight - defaultHeight, 0), 15);
        }
        else
        {
            SpringPanel.Begin(uiPanel.gameObject, Vector3.zero, 15);
        }
    }
	
	
	/// <summary>
	/// Fills every section from data, which is cast to EquipVO. It lays out the sections top to
	/// bottom by lowering containMAXHeight past each visible label and separator. fw supplies the
	/// window width and receives the final background size.
	/// </summary>
	public void setDatas(ToolVO data,ItemDetailWindow fw)  
	{
        thisvo = data;
        flawin = fw;
        if (!isCreate)
        {
            // Stored arguments are replayed by initComponet once the components exist.
            isWaiting = true;
            return;
        }
        // Moves the cursor below the header area before the first section is placed.
        containMAXHeight -= startY;
        tempVO = data as EquipVO;
        itemImage.Value = tempVO;
        itemCareerLabel.text = "[93d7fe]" + LanUtil.getValue(110921) + "[-]";
        // The part name comes from the language key 110909 plus the mount equipment part index.
        itemPartText.text = LanUtil.StringProfile(new string[] { "[93d7fe]", LanUtil.getValue(100557), "[-]", LanUtil.getValue(110909 + MountEquipUtil.getPart(data.id)) });
        itemNameText.text = ToolUtil.getEquipItemName(tempVO);

        itemLvlText.text = "[93d7fe]" + LanUtil.getValue("100546") + "[-]" + tempVO.use_lvl;
        // Levels above 1000 are shown as two numbers through the format string 107538; for
        // example, 2035 shows 2 and 35.
        if (data.use_lvl > 1000)
            itemLvlText.text = "[93d7fe]" + LanUtil.getValue("100546") + "[-]" + string.Format(LanUtil.getValue(107538), data.use_lvl / 1000, (data.use_lvl % 1000));
        itemGradeText.transform.localPosition = new Vector3(30f, containMAXHeight, 0);

        //装备评分数据 begin
        int part = ToolUtil.getEquipsPart(this.tempVO.id);
        EquipVO otherEquipVO = null;
        double OldEquipScore = 0;
        equipScore = 0;
        // Looks up the equipment the player currently wears in the same part. Only whether one
        // exists changes the output: the score is appended to the existing grade text instead of
        // replacing it.
        if (PlayerData.getInstance().data.equipList.TryGetValue(part, out otherEquipVO))
        {
            OldEquipScore = IntensifyUtil.GetForce(otherEquipVO);
        }
        equipScore = IntensifyUtil.GetForce(tempVO);
        if (otherEquipVO != null)
        {
            itemGradeText.text += LanUtil.StringProfile(new string[] { "[93d7fe]", LanUtil.getValue(105452), "[-]", ((int)equipScore).ToString(), "[-]" });
        }
        else
        {
            itemGradeText.text = LanUtil.StringProfile(new string[] { "[93d7fe]", LanUtil.getValue(105452), "[-]", ((int)equipScore).ToString(), "[-]" });
        }
        // Weapons get an extra line with the item's luck value.
        if(part==ToolUtil.PART_WEAPON)
            itemGradeText.text = itemGradeText.text + "\n" + "[93d7fe]" + LanUtil.getValue(107034) + "[-]" +  tempVO.luckValue;
        
        // The cursor moves down by the grade label's printed height plus 3; for example, a 24-unit
        // label moves it from -138 to -165.
        containMAXHeight -= (int)itemGradeText.printedSize.y + 3;
       
        separatorSprite2.transform.localPosition = new Vector3(175f, containMAXHeight, 0);
        containMAXHeight -= 5;
		itemProText.text = LanUtil.getValue(107029)+"\n";
		itemProText.text = equipDetail(tempVO);
		itemProText.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
        separatorSprite3.gameObject.SetActive(true);
		// This step subtracts the printed height less 20. equipDetail ends every attribute line
		// with a line break, so the label's printed block includes a trailing empty line.
		containMAXHeight -= (int)itemProText.printedSize.y-20;
        separatorSprite3.transform.localPosition = new Vector3(175f, containMAXHeight, 0);
        containMAXHeight -= 5;
        
		// Corrective attributes are shown only when the first entry has a nonzero current value.
		// Each entry reads name:current（min-max）, with line breaks between entries but none after
		// the last.
		if(tempVO.superInfo.Count>0 && tempVO.superInfo[0].currPro!=0)
		{
            itemSuperProText.gameObject.SetActive(true);
			itemSuperProText.text = LanUtil.getValue(107030)+"\n";
            separatorSprite6.gameObject.SetActive(true);
            int length=tempVO.superInfo.Count;
			for(int i=0;i<length;i++)
			{
				EquipWashGroupVO tempSuperVO=tempVO.superInfo[i];
				itemSuperProText.text = itemSuperProText.text + HtmlUtil.Color(IntensifyUtil.switchProStringToName(tempSuperVO.attribute_type)+":","00ff00")+ tempSuperVO.currPro+"（"+tempSuperVO.minPro+"-"+tempSuperVO.maxPro+"）";
				if(i<length-1)
				itemSuperProText.text += "\n";
				
			}
			itemSuperProText.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
            containMAXHeight -= (int)itemSuperProText.printedSize.y + 5;
            separatorSprite6.transform.localPosition = new Vector3(175f, containMAXHeight, 0);
            containMAXHeight -= 5;
		}
		  
		//洗炼属性
		if(tempVO.isWashed())
		{
            itemWashLabel.gameObject.SetActive(true);
			itemWashLabel.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
			itemWashLabel.text=   LanUtil.getValue(107031)+"\n";
			int length=tempVO.washInfo.currWashInfo.Count;
			for(int i=0;i<length;i++)
			{
                EquipWashGroupVO currWashVO = tempVO.washInfo.currWashInfo[i];
                if (currWashVO.currPro <= 0)
                {
                    continue;
                }
				itemWashLabel.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(currWashVO.attribute_type)+":"+currWashVO.currPro,ToolUtil.QuasInt[currWashVO.color]);
				if(i%2!=0)
					itemWashLabel.text += "\n";
				else
					itemWashLabel.text += getSpaceByStr(currWashVO.currPro.ToString());
			}
            // For an even entry count, the last entry ended with a line break, so 17 fewer units
            // are taken off than the printed height.
            if (tempVO.washInfo.currWashInfo.Count % 2 == 0)
            {
                containMAXHeight -= (int)itemWashLabel.printedSize.y - 17;
            }
            else
            {
                containMAXHeight -= (int)itemWashLabel.printedSize.y;
            }
             
            separatorSprite4.gameObject.SetActive(true);
            separatorSprite4.transform.localPosition = new Vector3(175f, containMAXHeight, 0);
            
		}
		
		//宝石
        if (tempVO.jewel_list.Count > 0)
        {
            containMAXHeight -= 5;
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
            itemInlayLabel.text = LanUtil.getValue(107032)+"\n";
			ToolVO tempVo;
            int length=tempVO.jewel_list.Count;
			for(int i=0;i<length;i++)
			{
				// Each proList entry is cast to List<object>; index 0 is the attribute key and
				// index 1 its value.
				tempVo=MoreUtil.getVoById(tempVO.jewel_list[i].obj_id.ToString());
				itemInlayLabel.text += tempVo.name+"     ";
				for(int j=0;j<tempVo.proList.Count;j++)
				{
					List<object> proOne = tempVo.proList[j] as List<object>;
					itemInlayLabel.text += IntensifyUtil.switchProStringToName(proOne[0].ToString())+ "：" +proOne[1];
				}
                if (i < tempVO.jewel_list.Count - 1)
                    itemInlayLabel.text += "\n";
			}
            containMAXHeight -= (int)itemInlayLabel.printedSize.y;
            separatorSprite5.gameObject.SetActive(true);
            separatorSprite5.transform.localPosition = new Vector3(175f, containMAXHeight, 0);
        }
        // With no normal jewels but some special ones, only the heading is written here, and the
        // cursor moves a fixed 24 for it.
        if (tempVO.jewel_list.Count <= 0 && tempVO.specialJewel.Count > 0)
        {
            containMAXHeight -= 5;
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(30f, containMAXHeight, 0);
            itemInlayLabel.text = LanUtil.getValue(107032);
            containMAXHeight -= 24;
        }
        // Special jewels with an obj_id of 0 are skipped. Each other one appends a line to the
        // same inlay label, after any normal jewels, and moves the cursor a fixed 24 instead of
        // using printedSize.
        for(int i = 0; i < tempVO.specialJewel.Count; i++)
        {
            if (tempVO.specialJewel[i].obj_id != 0)
            {
                ToolVO tempVo = MoreUtil.getVoById(tempVO.specialJewel[i].obj_id.ToString());
                itemInlayLabel.text += "\n" + tempVo.name + "     ";
                for (int j = 0; j < tempVo.proList.Count; j++)
                {
                    List<object> proOne = tempVo.proList[j] as List<object>;
                    itemInlayLabel.text += IntensifyUtil.switchProStringToName(proOne[0].ToString()) + "：" + proOne[1];
                }
                containMAXHeight -= 24;
                separatorSprite5.gameObject.SetActive(true);
                separatorSprite5.transform.localPosition = new Vector3(175f, containMAXHeight, 0);
            }
        }
       
        // Records the content height for the down button; for example, a cursor of -700 gives 703.
        maxHeight = DataUtils.absInt(containMAXHeight) + 3;

        // Example with a cursor of -700 (700 > 490): the collider centre is (w/2, -(700+138)/2 =
        // -419) with size (w-20, 562). The cursor is then clamped to -490, giving a clip centre y
        // of -314 and a clip height of 352.
        if (DataUtils.absInt(containMAXHeight) > defaultHeight)
        {
            downBtn.gameObject.SetActive(true);
            upBtn.gameObject.SetActive(true);
            //拖动
            uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
            int x4 = fw.w/2;
            int y4 = -(DataUtils.absInt(containMAXHeight) + startY)/2;
            int width4 = DataUtils.absInt(containMAXHeight) - startY;
            int height4 = fw.w;
            // The collider spans the full content so drags anywhere over it reach the panel.
            bc = uiPanel.gameObject.AddComponent<BoxCollider>();
            bc.center = new Vector3(x4, y4);
            bc.size = new Vector3(height4-20, width4);
            containMAXHeight = -defaultHeight;
            int x3 = fw.w / 2;
            int y3 = -(DataUtils.absInt(containMAXHeight) + startY) / 2;
            int width3 = DataUtils.absInt(containMAXHeight) - startY;
            int height3 = fw.w;
            uiPanel.baseClipRegion = new Vector4(x3, y3, height3, width3);

            // A scale of Vector3.up limits dragging to the vertical axis; UIDragPanelContents on
            // the collider's object forwards drags to the panel.
            dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
            dragPanel.scale = Vector3.up;
            uiPanel.gameObject.AddComponent<UIDragPanelContents>();
        }

        // Everything from here is placed below the visible area, which is the clamped -490 when
        // scrolling is on.
        containMAXHeight -= 10;

        // A positive sysPrice shows the price with a money icon whose sprite name is built from
        // sellMoneyType; otherwise the 105502 text is shown and the icon is hidden.
        if (data.sysPrice > 0)
        {
            itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
            itemPriceText.transform.localPosition = new Vector3(30f, containMAXHeight - 2, 0);
            moneySprite.spriteName = "money_" + data.sellMoneyType;
            moneySprite.transform.localPosition = new Vector3(65f, -10, 0f);
            moneySprite.gameObject.SetActive(true);
        }
        else
        {
            itemPriceText.text = LanUtil.getValue(105502);
            itemPriceText.transform.localPosition = new Vector3(30f, containMAXHeight - 2, 0);
            moneySprite.gameObject.SetActive(false);
        }

        // The buttons sit near the bottom-right, next to the price line.
        downBtn.setLocation(270, containMAXHeight - 10, -10);
        upBtn.setLocation(305, containMAXHeight - 10, -10);

        // Adds a bottom margin; the absolute cursor is now the whole window height.
        containMAXHeight -= 35;
        
        fw.setBGsize(DataUtils.absInt(containMAXHeight), -4);
        // The board is 30 narrower than the window and 52 shorter than the content height.
        bgSprite.SetDimensions(fw.w - 30, DataUtils.absInt(containMAXHeight) - 52);
        
        // With bgSprite pivoted TopLeft, each ornament is placed at the top-left, bottom-right,
        // bottom-left, bottom-right (6 units outward) and top-right corner respectively.
        flowBoard1.transform.localPosition = new Vector2(flowBoard1.width / 2, flowBoard1.height / -2);
        flowBoard2.transform.localPosition = new Vector2(bgSprite.width - flowBoard2.width / 2, bgSprite.height * -1 + flowBoard2.height / 2);
        flowBoard3.transform.localPosition = new Vector2(flowBoard3.width / 2 - 6, bgSprite.height * -1 + flowBoard3.height / 2 - 6);
        flowBoard4.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6, bgSprite.height * -1 + flowBoard4.height / 2 - 6);
        flowBoard5.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6, flowBoard5.height / -2 + 6);
        // Clears the deferred-call references; fw remains usable through the parameter.
        flawin = null;
        thisvo = null;
    }
	
	/// <summary>
	/// Writes one line per positive stat in a fixed order, with a green name and white value, each
	/// ending in a line break. A non-EquipVO returns an empty string.
	/// </summary>
	private string equipDetail(ToolVO tempVO)
	{
		EquipVO equipVO = tempVO as EquipVO;
		string str = "";
		if(equipVO == null)
			return "";
		if(equipVO.attack_min > 0)
		{
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("attack") + "：[-][ffffff]" + equipVO.attack_min + "[-]\n";
		}
		if(equipVO.defence_min > 0)
		{
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("defence") + "：[-][ffffff]" + equipVO.defence_min + "[-]\n";
		}
		if(equipVO.hp > 0)
		{
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("health") + "：[-][ffffff]" + equipVO.hp + "[-]\n";
		}
		if(equipVO.hit > 0)
		{
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("hit") + "：[-][ffffff]" + equipVO.hit + "[-]\n";
		}
		if(equipVO.dodge > 0)
		{
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("dodge") + "：[-][ffffff]" + equipVO.dodge + "[-]\n";
		}
		if(equipVO.crit > 0)
		{
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("crit") + "：[-][ffffff]" + equipVO.crit + "[-]\n";
		}
		if(equipVO.toughness > 0)
		{
			str += "[00ff00]" + IntensifyUtil.switchProStringToName("toughness") + "：[-][ffffff]" + equipVO.toughness + "[-]\n";
		}
		return str;
	}
	/// <summary>
	/// Reads entry "1" of the intensify config and finds the refine_result rows whose equip_part
	/// matches. For the part's stat keys it reads the low/high pair at intensifyLevel - 1. For the
	/// key equal to pro, it returns a blue "+|low-high|", for example +15 for 10 and 25. Level 0
	/// gives 0 and an empty string.
	/// </summary>
	private string equipDetail(ToolVO tempVO,string pro)
	{
		EquipVO equipVO = tempVO as EquipVO;
		string str = "";
        if (IntensifyConfig.getConfig() != null)
        {
            IntensifyUtil.getProString();
            System.Collections.Generic.Dictionary<string, object> dic = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as System.Collections.Generic.Dictionary<string, object>;
            int length = (JsonUtil.getMiniObject(dic, "refine_result") as System.Collections.Generic.List<object>).Count;
            for (int i = 0; i < length; i++)
            {
                if (JsonUtil.getInt(dic, "refine_result." + i + ".equip_part") == equipVO.part)
                {
                    System.Collections.Generic.Dictionary<string, object> tempdic = JsonUtil.getMiniObject(dic, "refine_result." + i) as System.Collections.Generic.Dictionary<string, object>;
                    System.Collections.Generic.List<string> temple = IntensifyUtil.intensifyProArray[equipVO.part - 1];

                    for (int j = 0; j < temple.Count; j++)
                    {
                        int low, high;
                        if (equipVO.intensifyLevel != 0)
                            low = JsonUtil.getInt(tempdic, temple[j] + "." + (equipVO.intensifyLevel - 1) + ".0");
                        else
                            low = 0;
                        if (equipVO.intensifyLevel != 0)
                            high = JsonUtil.getInt(tempdic, temple[j] + "." + (equipVO.intensifyLevel - 1) + ".1");
                        else
                            high = 0;
                        if (temple[j] == pro)
                        {
                            if(DataUtils.absInt(low - high) == 0){break;}
                            else
                            {
                                str += HtmlUtil.Color("+" + DataUtils.absInt(low - high), "609bfd");
                                break;
                            }  
                        }
                    }
                }
            }
        }
		return str;
	}

    /// <summary>
    /// Pads a string of length 1 to 10 with trailing spaces, fewer as it gets longer; longer
    /// strings are returned unchanged.
    /// </summary>
    private string get3LengthStrByStr(string str)
    {
        if (str.Length == 1)
        {
            return str + "                   ";
        }
        else if (str.Length == 2)
        {
            return str + "                 ";
        }
        else if (str.Length == 3)
        {
            return str + "                ";
        }
        else if (str.Length == 4)
        {
            return str + "              ";
        }
        else if (str.Length == 5)
        {
            return str + "            ";
        }
        else if (str.Length == 6)
        {
            return str + "          ";
        }
        else if (str.Length == 7)
        {
            return str + "        ";
        }
        else if (str.Length == 8)
        {
            return str + "      ";
        }
        else if (str.Length == 9)
        {
            return str + "   ";
        }
        else if (str.Length == 10)
        {
            return str + "  ";
        }
        else
            return str;
    }

    /// <summary>
    /// Returns the gap written after an even-index wash entry. Shorter values get more spaces;
    /// lengths of 6 and above get the default gap.
    /// </summary>
    private string getSpaceByStr(string str)
    {
        string result = "          ";
        if (str.Length == 1)
        {
            result = "             ";
        }
        else if (str.Length == 2)
        {
            result = "           ";
        }
        else if (str.Length == 3)
        {
            result = "         ";
        }
        else if (str.Length == 4)
        {
            result = "       ";
        }
        else if(str.Length == 5)
        {
            result = "      ";
        }
        return result;
    }
    /// <summary>
    /// The property name tied to this item's equipment part.
    /// </summary>
    private string ProType
    {
        get { return IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(tempVO.id)); }
    }
    /// <summary>
    /// Lists the part labels whose property name matches this item's, starting at index 1. Each
    /// label is either shown in the quality colour for color or greyed with 7f7f7f.
    /// </summary>
    private string AllEquipSameWithThis(int color)
    {
        string xxpp = "";
        for (int i = 1; i < ToolUtil.partLabel.Length;i++ )
        { 
            if(IntensifyUtil.GetPropertyNameByPart(i) == this.ProType)
            {
				// For packType 1, every part is lit when the suit is upgraded or complete at 6.
				// Otherwise a part is lit only when the worn item there has colour 4 or more,
				// level 20 or more, and the suit's colour. Its level must also be at least the
				// suit level when is_min_level is nonzero, and exactly equal otherwise.
				if(tempVO.packType == 1)
				{
					if(tempVO.suitInfo.upper_is_suit == 1 || tempVO.suitInfo.count ==6)
					{
						xxpp += FontConfig.makeColorStr(ToolUtil.partLabel[i],ToolUtil.QuasInt[color]) + " ";
					}
					else
					{
						if (PlayerInfoUtil.equipList.ContainsKey(i) && PlayerInfoUtil.equipList[i].color >= 4 
                            && PlayerInfoUtil.equipList[i].use_lvl >= 20 && PlayerInfoUtil.equipList[i].color == tempVO.suitInfo.color
							&& (tempVO.suitInfo.is_min_level != 0 ? PlayerInfoUtil.equipList[i].use_lvl >= tempVO.suitInfo.level : PlayerInfoUtil.equipList[i].use_lvl == tempVO.suitInfo.level))
						{
							xxpp += FontConfig.makeColorStr(ToolUtil.partLabel[i],ToolUtil.QuasInt[color]) + " ";
						}
                        else
                        {
                            xxpp += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                        }
					}
				}
				else
				{
					// For any other packType, only this item's own part is lit.
					if (i == ToolUtil.getEquipsPart(tempVO.id))
						xxpp += FontConfig.makeColorStr(ToolUtil.partLabel[i],ToolUtil.QuasInt[color]) + " ";
					else
						xxpp += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
				}
            }  
        }
        return xxpp;
    }
	
    /// <summary>
    /// config index 0 holds the 3-piece bonus as a flat value and index 1 the 6-piece bonus in
    /// percent. Unreached tiers are greyed. When upper_is_suit is 1, the 3-piece tier is greyed
    /// with the 108154 suffix and the 6-piece tier is white; a full set of 6 shows both white.
    /// Indexes past 1 add only a line break.
    /// </summary>
    private string SetSuitPro(List<object> config)
    {
        string result = "";
        if (config == null)
            return "";
        for (int i = 0; i < config.Count; i++)
        {
            {
                if (tempVO.suitInfo.upper_is_suit == 0 && tempVO.suitInfo.count < 6)
                {
                    if (i == 0)
                    {
                        result += (tempVO.suitInfo.count < 3 ? "[7f7f7f]" : "[ffffff]") + string.Format(LanUtil.getValue(100562), "3") + "  ";
                        result += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]";
                    }
                    else if (i == 1)
                    {
                        result += (tempVO.suitInfo.count < 6 ? "[7f7f7f]" : "[ffffff]") + string.Format(LanUtil.getValue(100562), "6") + "  ";
                        result += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                    }
                }
                else if (tempVO.suitInfo.upper_is_suit == 1)
                {
                    if (i == 0)
                    {
                        result += "[7f7f7f]" + string.Format(LanUtil.getValue(100562), "3") + "  ";
                        result += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]" + LanUtil.getValue("108154");
                    }
                    else if (i == 1)
                    {
                        result += "[ffffff]" + string.Format(LanUtil.getValue(100562), "6") + "  ";
                        result += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                    }
                }
                else if (tempVO.suitInfo.count == 6)
                {
                    if (i == 0)
                    {
                        result += "[ffffff]" + string.Format(LanUtil.getValue(100562), "3") + "  ";
                        result += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]";
                    }
                    else if (i == 1)
                    {
                        result += "[ffffff]" + string.Format(LanUtil.getValue(100562), "6") + "  ";
                        result += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                    }
                }
                if (i < config.Count - 1)
                    result += "\n";
            }
        }
        return result;
    }
}
