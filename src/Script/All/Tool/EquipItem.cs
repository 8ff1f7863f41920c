/*
 * Builds and fills an NGUI equipment detail tooltip: a header with name, icon, career, level, part
 * and ten enhancement stars, then a clipped body with score, base attributes, enhancement, wash,
 * inlay and suit sections, then a price footer. Start creates the star list and calls
 * initComponet, which creates every widget once. If setDatas runs before that, the data and window
 * are stored and replayed at the end of initComponet. setDatas lays sections out top-down with the
 * running cursor containMAXHeight, which only decreases. When content passes defaultHeight it
 * switches the body to a clipped, draggable panel with scroll buttons, then sizes the owner window
 * and the background.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

using System.Collections.Generic;

/*************************************
 * 
 * 此文件为装备的样式以及数据的处理
 * 
 * ***********************************/

/// <summary>
/// 装备
/// </summary>
public class EquipItem : BasePanel
{
    /// <summary>
    /// Set true only at the end of initComponet; setDatas checks it to decide between drawing now
    /// and deferring.
    /// </summary>
    public bool isCreate;               //是否初始化

    /// <summary>
    /// Set by setDatas when it runs before initComponet; initComponet clears it and replays
    /// setDatas with the stored thisvo and flawin.
    /// </summary>
    private bool isWaiting;             //是否等及显示

    /// <summary>
    /// Subtracted from the cursor at the start of setDatas so the body begins below the fixed
    /// header (stars at -145, first separator at -162); it is also taken off the collider and clip
    /// heights.
    /// </summary>
    private int startY=168;              //每行固定偏移量

    /// <summary>
    /// Content whose absolute cursor passes this value turns on scrolling; the visible clip height
    /// is then defaultHeight - startY = 490 - 168 = 322.
    /// </summary>
    private int defaultHeight = 490;     //默认显示高度，剩下的下拉显示

    /// <summary>
    /// Absolute final cursor plus 3, set near the end of setDatas; OnBtnClick scrolls by maxHeight
    /// - defaultHeight.
    /// </summary>
    private int maxHeight = 0; //最大高度          

    private UISprite bgSprite;          //背景图片

    private UISprite nameBg;            //名称背景

    private UILabel itemCareerLabel;    //职业限制

    private UILabel itemNameText;       //标题

    private UILabel itemPartText;       //部位描述

    private UILabel itemLvlText;        //等级描述

    private ToolImage itemImage;        //图片样式

    private UIPanel uiPanel;            //滚动面板

    private BoxCollider bc;             //碰撞

    private UIDraggablePanel dragPanel; //拖拽插件

    private UILabel itemGradeText;      //评分文字

    private UILabel itemProText;        //属性文字

    private UILabel itemSuperProText;   //强化属性

    private UILabel itemWashLabel;      //洗练属性

    private UILabel itemInlayLabel;     //镶嵌属性

    private UILabel itemPriceText;      //价钱文字

    private UISprite moneySprite;       //价钱 图标 

    private UISprite separatorSprite1;  //分割线

    private UISprite separatorSprite2;  //分割线

    private UISprite separatorSprite3;  //分割线

    private UISprite separatorSprite4;  //分割线
    
    private UISprite separatorSprite5;  //分割线

    private UISprite separatorSprite6;  //分割线

    private UISprite scoreChange;       //评分评价增减图标

    private UISprite flowBoard1;        //四角装饰

    private UISprite flowBoard2;        //四角装饰

    private UISprite flowBoard3;        //四角装饰

    private UISprite flowBoard4;        //四角装饰

    private UISprite flowBoard5;        //四角装饰

    /// <summary>
    /// Running vertical cursor, negative going down. setDatas only subtracts from its current value
    /// and never assigns it at the start, so the value it holds on entry shifts the whole layout.
    /// </summary>
    public int containMAXHeight;        //总高度

    private UISprite tempStarSprite;    //星星

    /// <summary>
    /// Filled with exactly ten sprites in initComponet; the star loop at the end of setDatas
    /// indexes 0 to 9, so the count must stay ten.
    /// </summary>
    private List<UISprite> spriteList;  //星星队列

    /// <summary>
    /// Holds the data only between a deferred setDatas call and its replay; it is cleared once
    /// layout finishes.
    /// </summary>
    private ToolVO thisvo;              //装备数据

    /// <summary>
    /// Set by setDatas and read afterwards by ProType, AllEquipSameWithThis and SetSuitPro, so
    /// those only give meaningful results after setDatas has assigned it.
    /// </summary>
    private EquipVO tempVO;             //赋值后的装备类型数据

    private GameObject go;              //装备图片

    private double equipScore;          //装备评分

    private UISprite suitBg;            //套装背景

    private UILabel suitLabel;          //套装描述

    private CustomInlayButton downBtn;  //下拉按钮

    private CustomInlayButton upBtn;    //上拉按钮

    /// <summary>
    /// Owner window kept for the deferred replay; setDatas reads its width w and calls setBGsize,
    /// then clears this field.
    /// </summary>
    private ItemDetailWindow flawin;

    /// <summary>
    /// The list must exist before initComponet because the star loop adds to it.
    /// </summary>
    private void Start()
    {
        spriteList = new List<UISprite>();
        initComponet();
    }

    /// <summary>
    /// Creates every widget once. Header widgets hang off this gameObject at fixed positions. Body
    /// widgets hang off uiPanel so they can be clipped and dragged together, and the optional
    /// sections start hidden for setDatas to switch on. The method ends by marking itself done and
    /// replaying any pending setDatas.
    /// </summary>
    public void initComponet()
    {
        nameBg = UICreate.createUISprite(gameObject,"titleBg6", 175, -25);
        nameBg.SetDimensions(300, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;

        bgSprite = UICreate.createUISprite(gameObject, "defaultBoard1", 0, 0);
        bgSprite.pivot = UIWidget.Pivot.Left;
        bgSprite.transform.localPosition = new Vector3(15, -42);
        bgSprite.name = "bg";
        bgSprite.depth = 0;

        // The corner decorations are children of bgSprite, so they move with it; negative scales
        // mirror one sprite into other corners, and their final positions are set in setDatas once
        // the background size is known.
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

        
        // Centred on (175, -25), the same point as nameBg, so the title sits on its background
        // strip.
        itemNameText = UICreate.createLabel(gameObject, "", 0, 0,100,30,20);
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(175, -25, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;
        
        // The icon host stays non-interactive (enable false) and hides the stack count.
        go = UICreate.createGameObject(gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(65,-90, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;
        itemCareerLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
        itemCareerLabel.transform.localPosition = new Vector3(115,-70,0);
        itemCareerLabel.name = "itemCareerLabel";
        itemCareerLabel.depth = 2;
        itemLvlText = UICreate.createNormalLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.transform.localPosition = new Vector3(115, -92, 0);
        itemLvlText.name = "itemLvlText";
        itemLvlText.depth = 2;
        itemPartText = UICreate.createNormalLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemPartText.transform.localPosition = new Vector3(115, -114, 0);
        itemPartText.name = "itemPartText";
        itemPartText.depth = 2;
        // Ten stars in a row at x = 37 + i * 31, so 37 through 316, at y = -145; their sprite
        // names are replaced at the end of setDatas.
        for (int i = 0; i < 10; i++)
        {
            tempStarSprite = UICreate.createUISprite(gameObject, "star_0", 0, 0);
            tempStarSprite.transform.localScale = Vector3.one;
            tempStarSprite.SetDimensions(30, 30);
            tempStarSprite.name = "Star_" + i;
            tempStarSprite.transform.localPosition = new Vector3(37 + i * 31, -145, 0);
            spriteList.Add(tempStarSprite);
        }
        separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule", 0,0 );
        separatorSprite1.transform.localPosition = new Vector3(175,-162,0);
        separatorSprite1.SetDimensions(300, 3);
        separatorSprite1.name = "separatorSprite1";

        // Container for every scrollable body widget; its depth comes from PopupUtil.getNewDepth.
        uiPanel = UICreate.createGameObject(gameObject, 0, 0, 0).AddComponent<UIPanel>();
        uiPanel.name = "UIPanel";
        uiPanel.depth = PopupUtil.getNewDepth();

        // Body labels use a fixed width of 300 with ResizeHeight, so printedSize.y grows with the
        // text; setDatas reads that height to move the cursor past each section.
        itemGradeText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0,100,30,20);
        itemGradeText.pivot = UIWidget.Pivot.Left;
        itemGradeText.overflowMethod=UILabel.Overflow.ResizeHeight;
        itemGradeText.SetDimensions(300, 0);
        itemGradeText.spacingY = 4;
        itemGradeText.name = "itemGradeText";
        separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite2.SetDimensions(300, 3);
        separatorSprite2.name = "separatorSprite2";

        itemProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemProText.pivot = UIWidget.Pivot.Left;
        itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemProText.SetDimensions(300, 0);
        itemProText.spacingY = 4;
        itemProText.name = "itemProText";
        // Every separator and label from here down except separatorSprite2, itemGradeText,
        // itemProText and suitLabel starts hidden; setDatas shows only the sections the item has.
        separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite3.SetDimensions(300, 3);
        separatorSprite3.gameObject.SetActive(false);
        separatorSprite3.name = "separatorSprite3";
        itemSuperProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemSuperProText.pivot = UIWidget.Pivot.Left;
        itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemSuperProText.SetDimensions(300, 0); 
        itemSuperProText.spacingY = 4;
        itemSuperProText.name = "itemSuperProText";
        itemSuperProText.gameObject.SetActive(false);
        separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite6.SetDimensions(300, 3);
        separatorSprite6.name = "separatorSprite6";
        separatorSprite6.gameObject.SetActive(false);
        
        // The score arrow starts at (250, -175) and hidden; setDatas moves and shows it only when
        // the score differs from the worn item.
        scoreChange = UICreate.createUISprite(uiPanel.gameObject, "up_arrow", 250, -175);
        scoreChange.gameObject.SetActive(false);
        scoreChange.name = "scoreChange";
        itemWashLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemWashLabel.pivot = UIWidget.Pivot.Left;
        itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemWashLabel.SetDimensions(300, 0);
        itemWashLabel.spacingY = 4;
        itemWashLabel.name = "itemWashLabel";
        itemWashLabel.gameObject.SetActive(false);
        separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite4.SetDimensions(300, 3);
        separatorSprite4.name = "separatorSprite4";
        separatorSprite4.gameObject.SetActive(false);
        itemInlayLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemInlayLabel.pivot = UIWidget.Pivot.Left;
        itemInlayLabel.SetDimensions(300, 0);
        itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemInlayLabel.spacingY = 4;
        itemInlayLabel.name = "itemInlayLabel";
        itemInlayLabel.gameObject.SetActive(false);
        separatorSprite5 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite5.SetDimensions(300, 3);
        separatorSprite5.name = "separatorSprite5";
        separatorSprite5.gameObject.SetActive(false);
        // A 300x3 placeholder; setDatas resizes it to the suit label's printed height plus 3.
        suitBg = UICreate.createUISprite(uiPanel.gameObject, "defaultBaseboard5", 0, 0);
        suitBg.SetDimensions(300, 3);
        suitBg.depth = 1;
        suitBg.pivot = UIWidget.Pivot.Left;
        suitBg.name = "suitBg";
        suitBg.gameObject.SetActive(false);
        suitLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        suitLabel.pivot = UIWidget.Pivot.Left;
        suitLabel.SetDimensions(288, 0); 
        suitLabel.depth = 2;
        suitLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        suitLabel.spacingY = 4;
        suitLabel.name = "suitLabel";

        

        // Both buttons share OnBtnClick, which tells them apart by the gameObject name "downBtn",
        // so that name must not change; setDatas moves them from this starting spot to the footer.
        downBtn = UICreate.createCustomInlayButton(gameObject, "downBtn", "down", "down",
            "", 945, -90, OnBtnClick, "MyUISettings", true);
        downBtn.setDepth(2);
        downBtn.gameObject.SetActive(false);
        downBtn.setSize(32, 26);

        upBtn = UICreate.createCustomInlayButton(gameObject, "upBtn", "up", "up",
            "", 945, -90, OnBtnClick, "MyUISettings", true);
        upBtn.setDepth(2);
        upBtn.gameObject.SetActive(false);
        upBtn.setSize(32, 26);

        // The money icon is a child of the price label, so its later position (65, -10) is
        // relative to the label.
        itemPriceText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
        itemPriceText.pivot = UIWidget.Pivot.Left;
        itemPriceText.name = "itemPriceText";
        moneySprite = UICreate.createMoneyIcon(itemPriceText.gameObject, 1, 0, 0, -0.01f, 0);
        moneySprite.gameObject.SetActive(false);

        isCreate = true;

        // Replays a setDatas call that arrived before the widgets existed, using the stored data
        // and window.
        if (isWaiting)
        {
            isWaiting = false;
            setDatas(thisvo, flawin);
        }
    }

    /// <summary>
    /// 点击下拉按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClick(GameObject go)
    {
        
        // Down springs the body up by maxHeight - defaultHeight (for maxHeight 700 that is 210) at
        // strength 15, showing the bottom; up springs it back to zero. The buttons are only active
        // when scrolling was enabled.
        if (go.name == "downBtn")
            SpringPanel.Begin(uiPanel.gameObject, new Vector3(0, maxHeight - defaultHeight, 0), 15);
        else
            SpringPanel.Begin(uiPanel.gameObject, Vector3.zero, 15);
    }

    /// <summary>
    /// 给面板赋值
    /// </summary>
    /// <param name="data"></param>
    public void setDatas(ToolVO data, ItemDetailWindow fw)
    {
        // Stores the inputs first so a deferred call still has them when initComponet replays it.
        thisvo = data;
        flawin = fw;
        if (!isCreate)
        { 
            //如果没有初始化则等待
            isWaiting = true; 
        }
        else
        {
            // From a cursor of 0 this puts the body top at -168, just under the header separator.
            containMAXHeight -= startY;
            //重置相关数据
            tempVO = data as EquipVO;

            // The rest of the method reads EquipVO fields, so data is expected to be an EquipVO.
            itemImage.Value = tempVO;
            itemCareerLabel.text = "[93d7fe]" + LanUtil.getValue(100585) + "[-]" + ToolUtil.career[tempVO.career];
            itemPartText.text = "[93d7fe]" + LanUtil.getValue(100557) + "[-]" + ToolUtil.partLabel[tempVO.part];
            itemNameText.text = ToolUtil.getEquipItemName(tempVO);
            itemLvlText.text = "[93d7fe]" + LanUtil.getValue("100546") + "[-]" + tempVO.use_lvl;

            // Levels above 1000 are split for format 107538 into use_lvl / 1000 and use_lvl %
            // 1000; 2035 gives 2 and 35.
            if (tempVO.use_lvl > 1000)
                itemLvlText.text = "[93d7fe]" + LanUtil.getValue("100546") + "[-]" + string.Format(LanUtil.getValue(107538), tempVO.use_lvl / 1000, tempVO.use_lvl % 1000);
            itemGradeText.transform.localPosition = new Vector3(30, containMAXHeight);

            // Looks up the player's worn item in the same part slot; when the slot is empty,
            // wearEquip stays null and the old score stays 0.
            int tempPart = ToolUtil.getEquipsPart(tempVO.id);
            EquipVO wearEquip = null;
            double oldEquipscore = 0;
            equipScore = 0;
            if (PlayerData.getInstance().data.equipList.TryGetValue(tempPart, out wearEquip))
            {
                //如果当前来说有同职业的用装备 
                oldEquipscore = IntensifyUtil.GetForce(wearEquip);
            }
            equipScore = IntensifyUtil.GetForce(tempVO);

            // With a worn item, the score line is appended (+=) and the difference is taken after
            // truncating both scores: 1250.7 against 1100.2 shows 1250 and +150. Without one, the
            // text is assigned outright.
            if (wearEquip != null)
            {
                if (equipScore > oldEquipscore)
                {
                    itemGradeText.text += "[93d7fe]" + LanUtil.getValue(105452) + "[-]" + (int)equipScore + "    [00ff00]+" + ((int)equipScore - (int)oldEquipscore)+"[-]";
                    // The arrow's x grows with the square of the tag-laden text length: 35
                    // characters gives 35 * 5 = 175.
                    scoreChange.transform.localPosition = new Vector2(itemGradeText.text.Length * (itemGradeText.text.Length / 7f), -175);
                    scoreChange.gameObject.SetActive(true);
                    scoreChange.spriteName = "up_arrow";
                }
                else if (equipScore < oldEquipscore)
                {
                    itemGradeText.text += "[93d7fe]" + LanUtil.getValue(105452) + "[-]" + (int)equipScore + "    [ff0000]-" + ((int)oldEquipscore - (int)equipScore) + "[-]";
                    scoreChange.transform.localPosition = new Vector2(itemGradeText.text.Length * (itemGradeText.text.Length / 7f), -175);
                    scoreChange.gameObject.SetActive(true);
                    scoreChange.spriteName = "hint_arrow";
                    // A lower score uses hint_arrow turned 180 degrees in world space.
                    scoreChange.transform.eulerAngles = new Vector3(0, 0, 180);
                }
                else
                {
                    itemGradeText.text += "[93d7fe]" + LanUtil.getValue(105452) + "[-]" + (int)equipScore;
                }
 
            }
            else
            {
                itemGradeText.text = "[93d7fe]" + LanUtil.getValue(105452) + "[-]" + (int)equipScore;
            }


            // Only weapons get the extra luck line.
            if (tempPart == ToolUtil.PART_WEAPON)
            {
                itemGradeText.text += "\n[93d7fe]" + LanUtil.getValue(107034) + "[-]" + tempVO.luckValue;
            }

            // Each section moves the cursor by its printed height plus a gap, and its separator is
            // centred at x = 175 across the 300-wide column.
            containMAXHeight -= (int)itemGradeText.printedSize.y + 3;
            separatorSprite2.transform.localPosition = new Vector3(175, containMAXHeight);

            containMAXHeight -= 5;
            // Each base attribute line appears only when its value is above zero; the value is
            // padded by get3LengthStrByStr and followed by the enhancement bonus from equipDetail
            // inside a colour tag.
            itemProText.text = LanUtil.getValue(107029) + "\n";
            if (tempVO.attack_min > 0)
            {
                itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("attack") + "：","93d7fe")
                    + get3LengthStrByStr(tempVO.attack_min + "-" + tempVO.attack_max) + "[00ff00]"+ equipDetail(tempVO, "attack") + "[-]\n";
            }
            if (tempVO.defence_min > 0)
            {
                itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("defence") + "：", "93d7fe")
                    + get3LengthStrByStr(tempVO.defence_min + "-" + tempVO.defence_max) + "[00ff00]"+ equipDetail(tempVO, "defence") + "[-]\n";
            }
            if (tempVO.hp > 0)
            {
                itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("health") + "：", "93d7fe")
                    + get3LengthStrByStr(tempVO.hp.ToString()) + "[00ff00]"+ equipDetail(tempVO, "health") + "[-]\n";
            }
            itemProText.transform.localPosition = new Vector3(30, containMAXHeight);
            separatorSprite3.gameObject.SetActive(true);
            // The cursor moves 20 less than the printed height; every attribute line above ends
            // with a newline.
            containMAXHeight -= (int)itemProText.printedSize.y - 20;
            separatorSprite3.transform.localPosition = new Vector3(175, containMAXHeight);

            containMAXHeight -= 5;
            // The enhancement block appears only when the list is non-empty and its first entry's
            // current value is non-zero; a newline follows every line except the last.
            if (tempVO.superInfo.Count > 0&&tempVO.superInfo[0].currPro!=0)
            {
                itemSuperProText.gameObject.SetActive(true);
                itemSuperProText.text = LanUtil.getValue(107030) + "\n";
                separatorSprite6.gameObject.SetActive(true);
                for (int i = 0; i < tempVO.superInfo.Count; i++)
                {
                    EquipWashGroupVO tempVO1 = tempVO.superInfo[i];
                    itemSuperProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(tempVO1.attribute_type) + ":", "93d7fe")
                        + tempVO1.currPro + "（" + tempVO1.minPro + "-" + tempVO1.maxPro + "）";
                    if(i<tempVO.superInfo.Count-1)
                        itemSuperProText.text += "\n";
                }
                itemSuperProText.transform.localPosition = new Vector3(30, containMAXHeight);
                containMAXHeight -= (int)itemSuperProText.printedSize.y + 5;
                separatorSprite6.transform.localPosition = new Vector3(175, containMAXHeight);
                containMAXHeight -= 5;
            }
            // Wash values sit two per row: an even index is followed by padding from
            // getSpaceByStr, an odd index by a newline. Entries with currPro <= 0 are skipped but
            // still count in the parity, and an even list count pulls the cursor back 17 for the
            // trailing newline.
            if (tempVO.isWashed())
            {
                itemWashLabel.gameObject.SetActive(true);
                itemWashLabel.transform.localPosition = new Vector3(30, containMAXHeight);
                itemWashLabel.text = LanUtil.getValue(107031) + "\n";
                for (int i = 0; i < tempVO.washInfo.currWashInfo.Count; i++)
                {
                    EquipWashGroupVO tempData = tempVO.washInfo.currWashInfo[i];
                    if (tempData.currPro <= 0)
                    {
                        continue;
                    }
                    itemWashLabel.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(tempData.attribute_type) + ":" + tempData.currPro.ToString(),ToolUtil.QuasInt[tempData.color]);
                    if (i % 2 != 0)
                        itemWashLabel.text += "\n";
                    else
                        itemWashLabel.text += getSpaceByStr(tempData.currPro.ToString());
                }
                if (tempVO.washInfo.currWashInfo.Count % 2 == 0)
                    containMAXHeight -= ((int)itemWashLabel.printedSize.y - 17);
                else
                    containMAXHeight -= ((int)itemWashLabel.printedSize.y);
                separatorSprite4.gameObject.SetActive(true);
                separatorSprite4.transform.localPosition = new Vector3(175, containMAXHeight);
            }


            // Each gem is looked up by obj_id; each proList entry is a pair whose element 0 is the
            // property key and element 1 its value.
            if (tempVO.jewel_list.Count>0)
            {
                containMAXHeight -= 5;
                itemInlayLabel.gameObject.SetActive(true);
                itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight);
                itemInlayLabel.text = LanUtil.getValue(107032) + "\n";

                for (int i = 0; i < tempVO.jewel_list.Count; i++)
                {
                    ToolVO gemTo = MoreUtil.getVoById(tempVO.jewel_list[i].obj_id.ToString());
                    itemInlayLabel.text += "[96fec2]" + gemTo.name+"[-]     ";
                    for (var j = 0; j < gemTo.proList.Count; j++)
                     {
                         var udata = gemTo.proList[j] as List<object>;
                         //将属性描述切换成汉语
                         itemInlayLabel.text += IntensifyUtil.switchProStringToName(udata[0].ToString()) +"：" +udata[1];
                     }
                    if (i< tempVO.jewel_list.Count-1)
                        itemInlayLabel.text += "\n";
                }
                containMAXHeight -= (int)itemInlayLabel.printedSize.y;
                separatorSprite5.gameObject.SetActive(true);
                separatorSprite5.transform.localPosition = new Vector3(175, containMAXHeight);
            }

            // With no normal gems but some special ones, the inlay header is written alone and the
            // cursor drops 24 for its single line.
            if (tempVO.jewel_list.Count <= 0 && tempVO.specialJewel.Count > 0)
            {
                containMAXHeight -= 5;
                itemInlayLabel.gameObject.SetActive(true);
                itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight);
                itemInlayLabel.text = LanUtil.getValue(107032);
                containMAXHeight -= 24;
            }

            // Special gems with obj_id 0 are skipped. Each shown one appends a line and moves the
            // cursor a fixed 24 instead of measuring printedSize, and the separator follows each
            // one.
            for(int i=0;i<tempVO.specialJewel.Count;i++)
            {
                if (tempVO.specialJewel[i].obj_id != 0)
                {
                    ToolVO gemTo = MoreUtil.getVoById(tempVO.specialJewel[i].obj_id.ToString());
                    itemInlayLabel.text += "\n[96fec2]" + gemTo.name + "[-]     ";
                    for (var j = 0; j < gemTo.proList.Count; j++)
                    {
                        var udata = gemTo.proList[j] as List<object>;
                        //将属性描述切换成汉语
                        itemInlayLabel.text += IntensifyUtil.switchProStringToName(udata[0].ToString()) + "：" + udata[1];
                    }

                    containMAXHeight -= 24;
                    separatorSprite5.gameObject.SetActive(true);
                    separatorSprite5.transform.localPosition = new Vector3(175, containMAXHeight);
                }
            }

            // The suit block needs both the suit and the item itself to have colour >= 4 and level
            // >= 20.
            if (tempVO.suitInfo != null && tempVO.suitInfo.color >= 4 && tempVO.suitInfo.level >= 20)
            {
                if (tempVO.color >= 4 && tempVO.use_lvl >= 20)
                {
                    string format = LanUtil.getValue(100559);
                    containMAXHeight -= 5;
                    suitLabel.text = LanUtil.getValue(107033) + "\n";
                    Dictionary<string, object> suitTotal = IntensifyConfig.getConfig();
                    // Reads the suit bonus table at "6.suits.<color>.<level>.<ProType>"; colour 5
                    // and level 40 give "6.suits.5.40." followed by ProType.
                    List<object> config = JsonUtil.getMiniObject(suitTotal, "6.suits." + tempVO.suitInfo.color + "." + tempVO.suitInfo.level + "." + ProType) as List<object>;//读取套装属性表

                    // The header format gets the suit level, colour name, suit type name, owned
                    // count ("6" when upper_is_suit is 1) and 6, tinted by suit colour.
                    suitLabel.text += FontConfig.makeColorStr(string.Format(format,
                                                                         tempVO.suitInfo.level.ToString(),ToolUtil.colorStr[tempVO.suitInfo.color],
                                                                         IntensifyUtil.switchProStringToName(ToolUtil.proType[tempVO.suitInfo.suit_type]),
                                                                         tempVO.suitInfo.upper_is_suit==1?"6":tempVO.suitInfo.count.ToString()
                                                                         ,6), ToolUtil.QuasInt[tempVO.suitInfo.color]);//输入所有同等阶的装备
                    suitLabel.text += AllEquipSameWithThis(tempVO.suitInfo.color) + "\n";
                    suitLabel.text += SetSuitPro(config);//输入套装属性
                    // Suits with upper_is_suit set use a smaller font; SetSuitPro adds extra text
                    // to their first bonus line.
                    if (tempVO.suitInfo.upper_is_suit == 1)
                        suitLabel.fontSize = 18;
                    else
                        suitLabel.fontSize = 20;

                    // The background starts 3 above the label and is sized to the label height
                    // plus 3, so it frames the text.
                    suitBg.gameObject.SetActive(true);
                    suitBg.transform.localPosition = new Vector3(25, containMAXHeight);
                    containMAXHeight -= 3;
                    suitLabel.transform.localPosition = new Vector3(30, containMAXHeight);
                    containMAXHeight -= (int)suitLabel.printedSize.y;
                    suitBg.SetDimensions(300, (int)suitLabel.printedSize.y + 3);
                }
            }

            // Recorded before the cursor may be clamped below, so it keeps the full content height
            // for the scroll offset.
            maxHeight = DataUtils.absInt(containMAXHeight) + 3;

            // The collider covers the whole content so drags register anywhere, while the clip
            // region shows only defaultHeight.
            if (DataUtils.absInt(containMAXHeight) > defaultHeight)
            {
                //如果总高度大于默认的初始高度，则激活按钮，同时设置滚动列表
                downBtn.gameObject.SetActive(true);
                upBtn.gameObject.SetActive(true);
                uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
                int boxx = fw.w / 2;
                // For a cursor of -700: boxy = -(700 + 168) / 2 + 4 = -430 and boxz = 700 - 168 =
                // 532.
                int boxy = -(DataUtils.absInt(containMAXHeight) + startY) / 2 + 4;
                int boxz = DataUtils.absInt(containMAXHeight) - startY;
                int boxw = fw.w;
                bc = uiPanel.gameObject.AddComponent<BoxCollider>();
                bc.center = new Vector3(boxx, boxy);
                bc.size = new Vector3(boxw-20, boxz);

                // The cursor is clamped to the visible height so the footer and window size use
                // 490, not the full content; the clip then gets boxy = -325 and boxz = 322.
                containMAXHeight = -defaultHeight;

                boxx = fw.w / 2;
                boxy = -(DataUtils.absInt(containMAXHeight) + startY) / 2 + 4;
                boxz = DataUtils.absInt(containMAXHeight) - startY;
                boxw = fw.w;
                uiPanel.baseClipRegion = new Vector4(boxx, boxy, boxw, boxz);
                dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
                // Vector3.up scale limits dragging to the vertical axis.
                dragPanel.scale = Vector3.up;
                uiPanel.gameObject.AddComponent<UIDragPanelContents>();
            }

            // Footer: the price sits 10 below the last section and the two buttons sit side by
            // side at x = 270 and 305.
            containMAXHeight -= 10;

            itemPriceText.transform.localPosition = new Vector3(30, containMAXHeight - 2);
            downBtn.setLocation(270, containMAXHeight - 10, -10);
            upBtn.setLocation(305, containMAXHeight - 10, -10);
            // A positive price shows the value with the icon named money_<sellMoneyType>;
            // otherwise text 105502 is shown and the icon is hidden.
            if (data.sysPrice > 0)
            {
                itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
                moneySprite.spriteName = "money_" + data.sellMoneyType;
                moneySprite.transform.localPosition = new Vector3(65, -10, 0);
                moneySprite.MakePixelPerfect();
                moneySprite.gameObject.SetActive(true);
               
            }
            else
            {
                itemPriceText.text = LanUtil.getValue(105502);
                moneySprite.gameObject.SetActive(false);
            }

            // Adds a 35 bottom margin; the window gets the absolute cursor as height and the
            // background is 30 narrower and 52 shorter.
            containMAXHeight -= 35;

            fw.setBGsize(DataUtils.absInt(containMAXHeight), -4);
            bgSprite.SetDimensions(fw.w - 30, DataUtils.absInt(containMAXHeight) - 52);

            // Corners are placed from the background size and their own half sizes: x from 0 or
            // bgSprite.width, y from 0 or -bgSprite.height, with some pushed out by 6.
            flowBoard1.transform.localPosition = new Vector2(flowBoard1.width / 2, flowBoard1.height / -2);
            flowBoard2.transform.localPosition = new Vector2(bgSprite.width - flowBoard2.width / 2, bgSprite.height * -1 + flowBoard2.height / 2);
            flowBoard3.transform.localPosition = new Vector2(flowBoard3.width / 2 - 6, bgSprite.height * -1 + flowBoard3.height / 2 - 6);
            flowBoard4.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6, bgSprite.height * -1 + flowBoard4.height / 2 - 6);
            flowBoard5.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6, flowBoard5.height / -2 + 6);
            // Clears the replay references; tempVO stays set for the helpers.
            flawin = null;
            thisvo = null;

            // The enhancement level splits into tier lel / 10 and remainder lel % 10, and the
            // first remainder stars use the next tier. Level 23 gives tier 2, so 3 stars use 3 and
            // 7 use 2.
            int lel=tempVO.intensifyLevel;
            for (int i=0;i<10;++i)
            {
                var tempStar = lel/10;
                if (i < lel % 10)
                   spriteList[i].spriteName = LanUtil.StringProfile("equipStar",(tempStar+1).ToString());
                else
                    spriteList[i].spriteName = LanUtil.StringProfile("equipStar", tempStar.ToString());
            }
        }
    }

    /// <summary>
    /// 获得详细的加成信息
    /// </summary>
    /// <param name="tempVO1">装备的类型</param>
    /// <param name="pro"></param>
    /// <returns></returns>
    private string equipDetail(ToolVO tempVO1, string pro)
    {
        // Finds refine_result entries in config "1" whose equip_part matches this part. At
        // enhancement level L above 0 it reads "<pro>.<L-1>.0" and "<pro>.<L-1>.1" and returns "+"
        // and their absolute difference, so 40 and 55 give "+15". A null config, level 0 or a zero
        // difference gives "", and several matching entries append in turn.
        EquipVO tempVO = tempVO1 as EquipVO;
        string rst = "";
        Dictionary<string, object> dicStrength;
        if (IntensifyConfig.getConfig() != null)
        {
            List<string> proList = IntensifyUtil.getProString();
            dicStrength = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;
            List<object> refinResult = JsonUtil.getMiniObject(dicStrength, "refine_result") as List<object>;

            for (int i = 0; i < refinResult.Count; i++)
            {
                if (JsonUtil.getInt(dicStrength, "refine_result." + i + ".equip_part") == tempVO.part)
                {
                    Dictionary<string, object> dictData = JsonUtil.getMiniObject(dicStrength, "refine_result." + i) as Dictionary<string, object>;
                    // Parts are 1-based, so part - 1 indexes this array.
                    List<string> currStrengthProList = IntensifyUtil.intensifyProArray[tempVO.part - 1];
                    for (int j = 0; j < currStrengthProList.Count; ++j)
                    {
                        int prevPro = 0;
                        if (tempVO.intensifyLevel != 0)
                        {
                            prevPro = JsonUtil.getInt(dictData, currStrengthProList[j] + "." + (tempVO.intensifyLevel - 1) + ".0");
                        }
                        else
                            prevPro = 0;
                        int curPro;
                        if (tempVO.intensifyLevel != 0)
                        {
                            curPro = JsonUtil.getInt(dictData, currStrengthProList[j] + "." + (tempVO.intensifyLevel - 1) + ".1");
                        }
                        else
                            curPro = 0;

                        // Only the requested property contributes; the loop stops at its first
                        // match.
                        if (currStrengthProList[j] == pro)
                        {
                            if (DataUtils.absInt(curPro - prevPro) == 0)
                                break;

                            rst += "+" + DataUtils.absInt(curPro - prevPro);
                            break;
                        }
                    }
                }
            }
        }
        return rst;
    }

    /// <summary>
    /// 让属性面板按照3个占位
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private string get3LengthStrByStr(string str)
    {
        // Pads a value with trailing spaces so the colored bonus lines up: shorter strings get
        // more spaces, lengths over 10 get none.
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
        else return str;
    }

    /// <summary>
    /// 决定最上部为几个空格
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private string getSpaceByStr(string str)
    {
        // Padding after an even-index wash value so the second column lines up; shorter strings
        // get more spaces, and the ten-space default covers empty strings and lengths over 5.
        string space = "          ";
        if (str.Length == 1)
        {
            space = "             ";
        }
        else if (str.Length == 2)
        {
            space = "           ";
        }
        else if (str.Length == 3)
        {
            space = "         ";
        }
        else if (str.Length == 4)
        {
            space = "       ";
        }
        else if (str.Length == 5)
        {
            space = "      ";
        }
        return space;
    }

    /// <summary>
    /// 图纸属性配置
    /// </summary>
    private string ProType
    {
        get {
            // Property name of tempVO's part, so it only makes sense after setDatas has set
            // tempVO.
            return IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(tempVO.id));
        } 
    }

    /// <summary>
    /// 输入所有和当前装备同等级的装备
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    private string AllEquipSameWithThis(int color)
    {
        // Walks part indices from 1 to partLabel.Length - 1 and keeps those sharing ProType. With
        // packType 1, every kept part is colored when upper_is_suit is 1 or count is 6; otherwise
        // a part is colored only if the worn item there has colour >= 4, level >= 20 and the
        // suit's colour, and meets the level rule. Other parts get the grey tag. Other pack types
        // color only this item's own part.
        string label = "";
        for (int i = 1; i < ToolUtil.partLabel.Length; i++)
        {
            if (IntensifyUtil.GetPropertyNameByPart(i) == ProType)
            {

                if (tempVO.packType == 1)
                {
                    //如果是套装
                    if (tempVO.suitInfo.upper_is_suit == 1 || tempVO.suitInfo.count == 6)
                    {
                        label += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasInt[color]) + " ";
                    }
                    else
                    {
                        //如果身上装备和套装不符合，则取消显示
                        if (PlayerInfoUtil.equipList.ContainsKey(i) && PlayerInfoUtil.equipList[i].color >= 4 
                                && PlayerInfoUtil.equipList[i].use_lvl >= 20  && PlayerInfoUtil.equipList[i].color == tempVO.suitInfo.color
                                && (tempVO.suitInfo.is_min_level != 0 ? PlayerInfoUtil.equipList[i].use_lvl >= tempVO.suitInfo.level :
                                PlayerInfoUtil.equipList[i].use_lvl == tempVO.suitInfo.level))
                        {
                            label += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasInt[color]) + " ";
                        }
                        else
                        {
                            label += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                        }
                    }
                }
                else
                {
                    //如果是图纸
                    if (i == ToolUtil.getEquipsPart(tempVO.id))
                        label += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasInt[color]) + " ";
                    else
                        label += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                }
            }
        }
        return label;
    }

    /// <summary>
    /// 输入套装数据
    /// </summary>
    /// <param name="config"></param>
    /// <returns></returns>
    private string SetSuitPro(List<object> config)
    {
        // Returns "" for a null config. Only entries 0 and 1 give text, the 3-piece and 6-piece
        // bonuses, the 6-piece one with a percent sign; later entries add only newlines.
        string proStr = "";
        if (config == null)
            return "";


        for (int i = 0; i < config.Count; i++)
        {
            // For a partial suit the colour follows the count: 4 shows the 3-piece bonus green and
            // the 6-piece one grey, 2 shows both grey.
            if (tempVO.suitInfo.upper_is_suit == 0 && tempVO.suitInfo.count < 6)
            {
                if (i == 0)
                {
                    proStr += (tempVO.suitInfo.count < 3 ? "[7f7f7f]" : "[00ff00]") + string.Format(LanUtil.getValue(100562), "3") + "  ";
                    proStr += (IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]");
                }
                else if (i == 1)
                {
                    proStr += (tempVO.suitInfo.count < 6 ? "[7f7f7f]" : "[00ff00]") + string.Format(LanUtil.getValue(100562), "6") + "  ";
                    proStr += (IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]");
                }
            }
            else if (tempVO.suitInfo.upper_is_suit == 1)
            {
                if (i == 0)
                {
                    proStr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "3") + "  ";
                    proStr += (IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]"+LanUtil.getValue("108154"));
                }
                else if (i == 1)
                {
                    proStr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "6") + "  ";
                    proStr += (IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]");
                }
            }
            else if (tempVO.suitInfo.count == 6)
            {
                if (i == 0)
                {
                    proStr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "3") + "  ";
                    proStr += (IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]");
                }
                else if (i == 1)
                {
                    proStr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "6") + "  ";
                    proStr += (IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]");
                }
            }

            if (i < config.Count - 1)
                proStr += "\n";
        }
        return proStr;
    }
}  
