/*
 * Builds and fills an NGUI panel that shows one equipment item's details inside a CompareWindow:
 * name, icon, career, level, part and ten intensify stars, then stacked sections for score, base
 * attributes, super attributes, wash attributes, inlaid jewels, suit bonuses and sell price. Start
 * makes the star list and calls initComponet, which creates every widget once and sets isCreate;
 * setDatas then fills and positions them, and if it arrives before construction it only stores its
 * arguments and is replayed at the end of initComponet. Layout runs top to bottom on the shared
 * cursor containMAXHeight, which becomes more negative as each section's printed height and gaps
 * are subtracted, so the sections must be placed in the order written. When the content is deeper
 * than defaultHeight, the inner UIPanel is clipped to a fixed window and made draggable, and the
 * final cursor sizes both the CompareWindow background and the board behind the content.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class CompareItem : BasePanel
{

    /// <summary>
    /// Set only at the end of initComponet; setDatas checks it to decide whether widgets exist yet
    /// or the call must be deferred.
    /// </summary>
    public bool isCreate = false;
    /// <summary>
    /// Set by setDatas when it runs before initComponet; initComponet clears it and replays
    /// setDatas with the stored _dressData and Comparewin.
    /// </summary>
    bool isWaiting = false;

    UISprite bgSprite;
    UISprite nameBg;
    UILabel itemCareerLabel;
    UILabel itemNameText;
    UILabel itemPartText;
    UILabel itemLvlText;
    ToolImage itemImage;
    UIPanel uiPanel;
    BoxCollider bc;
    UIDraggablePanel dragPanel;
    UILabel itemGradeText;
    UILabel itemProText;
    UILabel itemSuperProText;
    UILabel itemWashLabel;
    UILabel itemInlayLabel;
    UILabel itemPriceText;
    UISprite moneySprite;
    UISprite separatorSprite1;
    UISprite separatorSprite2;
    UISprite separatorSprite3;
    UISprite separatorSprite4;
    UISprite separatorSprite5;
    UISprite separatorSprite6;
    UISprite flowBoard1;
    UISprite flowBoard2;
    UISprite flowBoard3;
    UISprite flowBoard4;
    UISprite flowBoard5;
    /// <summary>
    /// Vertical layout cursor in local units, zero at the panel top and negative downward. setDatas
    /// starts from its current value minus startY instead of resetting it, so any value set from
    /// outside shifts the whole layout.
    /// </summary>
    public int containMAXHeight;
    UISprite tempStarSprite;
    List<UISprite> spriteList;
    ToolVO thisvo;
    GameObject go;
    double equipScore;
    EquipVO tempVO;
    UISprite suitBg;
    UILabel suitLabel;
    CustomInlayButton downBtn;
    CustomInlayButton upBtn;
	/// <summary>
	/// Y depth where the scrollable stat area begins, below the header, stars and first separator;
	/// it is the first amount taken off the cursor and is also used when sizing the clip window.
	/// </summary>
	int startY = 168;
    /// <summary>
    /// Content depth beyond which the stat area is clipped to a fixed window and the up and down
    /// buttons appear.
    /// </summary>
    int defaultHeight = 490;
    /// <summary>
    /// Total content depth plus 3, recorded by setDatas after all sections are laid out.
    /// </summary>
    int maxHeight = 0;
	
    void Start()
    {
        spriteList = new List<UISprite>();
        initComponet();
    }

    /// <summary>
    /// Creates every widget exactly once and hides the optional ones (super, wash, inlay, suit and
    /// their separators, the money icon and both buttons) so that setDatas can turn on only the
    /// sections the item has. Header widgets are children of this object; the stat labels are
    /// children of the inner uiPanel so they can be clipped and dragged as one block.
    /// </summary>
    public void initComponet()
    {
        nameBg = UICreate.createUISprite(gameObject,"titleBg6",175,-25);
        nameBg.SetDimensions(300,30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;

        // Pivot is top-left at (15,-42), so the board grows right and down; setDatas sets its size
        // at the end and places the flower decorations on its corners using that size.
        bgSprite = UICreate.createUISprite(gameObject, "defaultBoard1",0,0);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new Vector3(15,-42,0);
        bgSprite.name = "bg";
        bgSprite.depth = 0;
        // The corner decorations are created at the origin and sized here, with mirroring by
        // negative scale and rotation; setDatas sets their positions once the board size is known.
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
        // Centred on the same point as nameBg so the item name sits in the title strip.
        itemNameText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
        itemNameText.alignment = NGUIText.Alignment.Centered;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(175, -25, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

        // The icon lives on its own child object with a ToolImage; it shows no stack count and has
        // enable set to false.
        go = UICreate.createGameObject(gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(65, -90, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;

        itemCareerLabel = UICreate.createNormalLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemCareerLabel.transform.localPosition = new Vector3(115, -70, 0);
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
        dressOnSprite = UICreate.createUISprite(gameObject, "dressOn", 275, -90);
        dressOnSprite.SetDimensions(108, 79);
        dressOnSprite.depth = 5;
        dressOnSprite.name = "dressOnSprite";
        // Ten star sprites in one row, x from 37 to 316 in steps of 31, at y -145; setDatas
        // assigns their sprite names from the intensify level, indexing spriteList by position.
        for(int i=0;i<10;i++)
        {
            tempStarSprite = UICreate.createUISprite(gameObject, "star_0", 0, 0);
            tempStarSprite.transform.localScale = Vector3.one;
            tempStarSprite.SetDimensions(30, 30);
            tempStarSprite.name = "Star_" + i;
            tempStarSprite.transform.localPosition = new Vector3(37 + i * 31, -145, 0);
            spriteList.Add(tempStarSprite);
        }

        separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0);
        separatorSprite1.transform.localPosition = new Vector3(175, -162, 0);
        separatorSprite1.SetDimensions(300, 3);
        separatorSprite1.name = "separatorSprite1";

        // A separate UIPanel with a fresh depth from PopupUtil holds all the variable-height
        // labels, so clipping and dragging added by setDatas affect only this block and not the
        // header.
        uiPanel = UICreate.createGameObject(gameObject, 0, 0, 0).AddComponent<UIPanel>();
        uiPanel.name = "UIPanel";
        uiPanel.depth = PopupUtil.getNewDepth();

        // Each section label has a top-left pivot, a fixed width of 300 and ResizeHeight overflow,
        // so its printedSize.y after the text is set gives the depth the layout cursor must move.
        itemGradeText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemGradeText.pivot = UIWidget.Pivot.TopLeft;
        itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemGradeText.SetDimensions(300, 0);
        itemGradeText.spacingY = 4;
        itemGradeText.name = "itemGradeText";
        separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite2.SetDimensions(300, 3);
        separatorSprite2.name = "separatorSprite2";


        itemProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemProText.pivot = UIWidget.Pivot.TopLeft;
        itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemProText.SetDimensions(300, 0);
        itemProText.spacingY = 4;
        itemProText.name = "itemProText";
        separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite3.SetDimensions(300, 3);
        // This separator starts hidden even though its section always shows; setDatas activates
        // it.
        separatorSprite3.gameObject.SetActive(false);
        separatorSprite3.name = "separatorSprite3";

        itemSuperProText = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
        itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemSuperProText.SetDimensions(300, 0);
        itemSuperProText.spacingY = 4;
        itemSuperProText.name = "itemSuperProText";
        itemSuperProText.gameObject.SetActive(false);
        separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite6.SetDimensions(300, 3);
        separatorSprite6.name = "separatorSprite6";
        separatorSprite6.gameObject.SetActive(false);
        itemWashLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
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
        itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
        itemInlayLabel.SetDimensions(300, 0);
        itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemInlayLabel.spacingY = 4;
        itemInlayLabel.name = "itemInlayLabel";
        itemInlayLabel.gameObject.SetActive(false);
        separatorSprite5 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule", 0, 0);
        separatorSprite5.SetDimensions(300, 3);
        separatorSprite5.name = "separatorSprite5";
        separatorSprite5.gameObject.SetActive(false);

        // Suit background starts 3 units high; setDatas resizes it to the suit label's printed
        // height plus 3.
        suitBg = UICreate.createUISprite(uiPanel.gameObject, "defaultBaseboard5", 0, 0);
        suitBg.SetDimensions(300, 3);
        suitBg.depth = 1;
        suitBg.pivot = UIWidget.Pivot.TopLeft;
        suitBg.name = "suitBg";
        suitBg.gameObject.SetActive(false);
        suitLabel = UICreate.createNormalLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        suitLabel.pivot = UIWidget.Pivot.TopLeft;
        suitLabel.SetDimensions(300, 0);
        suitLabel.depth = 2;
        suitLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        suitLabel.spacingY = 4;
        suitLabel.name = "suitLabel";

        // Both buttons start at the same spot and hidden; setDatas moves them beside the price
        // line and shows them only when the content needs scrolling.
        downBtn = UICreate.createCustomInlayButton(gameObject, "downBtn", "down", "down", "", 945, -90, new UIEventListener.VoidDelegate(OnBtnClick), "MyUISettings", true);
        downBtn.setDepth(2);
        downBtn.gameObject.SetActive(false);
        downBtn.setSize(32, 26);
        upBtn = UICreate.createCustomInlayButton(gameObject, "upBtn", "up", "up", "", 945, -90, new UIEventListener.VoidDelegate(OnBtnClick), "MyUISettings", true);
        upBtn.setDepth(2);
        upBtn.gameObject.SetActive(false);
        upBtn.setSize(32, 26);
        itemPriceText = UICreate.createLabel(gameObject, "",0,0,100,30,20);
        itemPriceText.pivot = UIWidget.Pivot.TopLeft;
        itemPriceText.name = "itemPriceText";
        // The money icon is a child of the price label, so the position setDatas later gives it is
        // relative to the label.
        moneySprite = UICreate.createMoneyIcon(itemPriceText.gameObject, 1, 0, 0, -0.01f, 0);
        moneySprite.gameObject.SetActive(false);

        isCreate = true;
        // Replays a setDatas call that came in before the widgets existed; Start can run after a
        // caller has already passed data.
        if (isWaiting)
        {
            isWaiting = false;
            setDatas(_dressData, Comparewin);
        }
    }

	private void OnBtnClick(GameObject go){
		
	}

    private ToolVO _dressData;
    private UISprite dressOnSprite;
    private CompareWindow Comparewin;

    /// <summary>
    /// Fills the widgets from dressData and lays out the sections downward on containMAXHeight,
    /// then resizes fw and the background to the final depth. Each optional section is placed only
    /// when the item has that data, so the cursor moves only for shown sections. The stored
    /// arguments are cleared at the end, so a later initComponet will not replay this call.
    /// </summary>
    public void setDatas(ToolVO dressData, CompareWindow fw)
    {
        _dressData = dressData;
        Comparewin = fw;
        // Before construction, only the arguments are kept; initComponet calls back in with them.
        if (!isCreate)
        {
            isWaiting = true;
            return;
        }

        // With containMAXHeight at 0, the cursor now sits at -168, just below the first separator.
        containMAXHeight -= startY;

        // From here on the method reads EquipVO members from tempVO, so dressData has to be an
        // EquipVO.
        tempVO = dressData as EquipVO;
        itemImage.Value = tempVO;
        // career and part are used directly as indexes into the ToolUtil label arrays.
        itemCareerLabel.text = LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(100585), "[-]", ToolUtil.career[tempVO.career]);
        itemPartText.text = LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(100557), "[-]", ToolUtil.partLabel[tempVO.part]);
        itemNameText.text = ToolUtil.getEquipItemName(tempVO);
        itemLvlText.text = "[93d7fe]"+LanUtil.getValue("100546") + "[-]" + tempVO.use_lvl;

        
        itemGradeText.transform.localPosition = new Vector3( 30, containMAXHeight, 0);
        equipScore = 0;
        
        // The part is derived from the item id, not from tempVO.part; it decides whether the
        // weapon-only luck line is added.
        int adfs = ToolUtil.getEquipsPart(tempVO.id);
		equipScore = IntensifyUtil.GetForce(tempVO);
		
        // Appended with += to whatever the label already holds; it is created empty, so on the
        // first call it holds only the score line, taken from IntensifyUtil.GetForce and truncated
        // to an integer.
        itemGradeText.text += LanUtil.StringProfile("[93d7fe]", LanUtil.getValue(105452), "[-]", ((int)equipScore).ToString());
        if (adfs == ToolUtil.PART_WEAPON)
        {
            object tempStrinh = itemGradeText.text;
            itemGradeText.text = tempStrinh+ "\n[93d7fe]"+LanUtil.getValue(107034)+"[-]"+tempVO.luckValue;
        }
        // The score block's printed height plus 3 gives the separator's position, and 5 more
        // leaves the gap before the next section.
        containMAXHeight -= (int)itemGradeText.printedSize.y + 3;
        separatorSprite2.transform.localPosition = new Vector3(175, containMAXHeight, 0);
        containMAXHeight -= 5;
        
        // Runs only when the label already carries text from an earlier call, since initComponet
        // creates it empty; it places the old text before the label is rebuilt below.
        if (itemProText.text != "")
        {
            itemProText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
            separatorSprite3.gameObject.SetActive(true);
            containMAXHeight -= ((int)itemProText.printedSize.y - 20);
            separatorSprite3.transform.localPosition = new Vector3(175, containMAXHeight, 0);
        }
        // Rebuilt from a header line; each attribute below is added only when its value is above
        // zero, so a zero attribute gets no line.
        itemProText.text = LanUtil.getValue(107029) + "\n";
		
        // Each line is the coloured attribute name, the value padded to a column by
        // get3LengthStrByStr, and the refine bonus from equipDetail in green; an empty bonus
        // leaves just the colour tags.
        if (tempVO.attack_min > 0) itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("attack") + "：", "93d7fe") 
			+ get3LengthStrByStr(tempVO.attack_min+"-"+tempVO.attack_max) + "[00ff00]"+equipDetail(tempVO,"attack")+"[-]\n";

        if (tempVO.defence_min > 0) itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("defence") + "：", "93d7fe") 
			+  get3LengthStrByStr(tempVO.defence_min+"-"+tempVO.defence_max) + "[00ff00]"+equipDetail(tempVO,"defence")+"[-]\n";
			
        if (tempVO.hp > 0) itemProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName("health") + "：", "93d7fe") 
			+ get3LengthStrByStr(""+tempVO.hp)+ "[00ff00]"+equipDetail(tempVO,"health")+"[-]\n";
			
        // The text ends with a newline, and the cursor moves 20 less than the printed height, so
        // the separator sits 20 units above the label's printed bottom.
        itemProText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
        separatorSprite3.gameObject.SetActive(true);
        containMAXHeight -= ((int)itemProText.printedSize.y - 20);
        separatorSprite3.transform.localPosition = new Vector3(175, containMAXHeight, 0);
        containMAXHeight -= 5;
        // Shown only when the list is non-empty and its first entry's current value is non-zero;
        // the other entries are not checked.
        if ((tempVO.superInfo.Count > 0)&&(tempVO.superInfo[0].currPro!=0))
        {
            itemSuperProText.gameObject.SetActive(true);
            itemSuperProText.text = LanUtil.getValue(107030) + "\n";
            separatorSprite6.gameObject.SetActive(true);
            for (int i = 0; i < tempVO.superInfo.Count; i++)
            {
                EquipWashGroupVO temp = tempVO.superInfo[i];
                // One line per entry, current value followed by its min-max range in full-width
                // brackets, with newlines only between entries so there is no trailing blank line.
                itemSuperProText.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(temp.attribute_type) + ":", "00ff00") + temp.currPro + "（" + temp.minPro + "-" + temp.maxPro + "）";
                if (i < tempVO.superInfo.Count - 1)
                    itemSuperProText.text += "\n";
            }
            itemSuperProText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
            containMAXHeight -= ((int)itemSuperProText.printedSize.y + 5);
            separatorSprite6.transform.localPosition = new Vector3(175, containMAXHeight, 0);
            containMAXHeight -= 5;
        }
        // The wash section also requires the first current wash entry to be non-zero, and like the
        // super section it checks only that first entry.
        if (tempVO.isWashed())
        {
            if (tempVO.washInfo.currWashInfo[0].currPro!=0)
            {
                itemWashLabel.gameObject.SetActive(true);
                itemWashLabel.transform.localPosition = new Vector3(30, containMAXHeight, 0);
                itemWashLabel.text = LanUtil.getValue(107031) + "\n";
                // Entries go two per row: an even index is followed by padding from getSpaceByStr,
                // an odd index ends the row with a newline. With 3 entries the text is header, "A
                // pad B", "C pad", with no trailing newline.
                for (int i = 0; i < tempVO.washInfo.currWashInfo.Count; i++)
                {
                    EquipWashGroupVO temp = tempVO.washInfo.currWashInfo[i];
                    itemWashLabel.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName(temp.attribute_type) + ":" + temp.currPro, ToolUtil.QuasInt[temp.color]);
                    if (i % 2 != 0)
                        itemWashLabel.text += "\n";
                    else
                        itemWashLabel.text += getSpaceByStr(temp.currPro.ToString());
                }
                // An even count ends in a newline, which adds a blank printed line, so 17 less is
                // taken off; an odd count ends without one and the full height is used.
                if (tempVO.washInfo.currWashInfo.Count % 2 == 0)
                    containMAXHeight -= ((int)itemWashLabel.printedSize.y - 17);
                else
                    containMAXHeight -= (int)itemWashLabel.printedSize.y;
                separatorSprite4.gameObject.SetActive(true);
                separatorSprite4.transform.localPosition = new Vector3(175, containMAXHeight, 0);
            }
        }
        // Regular jewels: each jewel id is looked up through MoreUtil.getVoById, and its proList
        // entries are read as two-element lists of property key and value appended after the name.
        if (tempVO.jewel_list.Count > 0)
        {
            containMAXHeight -= 5; 
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight, 0);
            itemInlayLabel.text = LanUtil.getValue(107032) + "\n";
            for (int i = 0; i < tempVO.jewel_list.Count; i++)
            {
                ToolVO tempToolVO = MoreUtil.getVoById(tempVO.jewel_list[i].obj_id.ToString());
                itemInlayLabel.text += "[96fec2]" + tempToolVO.name + "[-]     ";
                for (int j = 0; j < tempToolVO.proList.Count; j++)
                {
                    List<object> proList = tempToolVO.proList[j] as  List<object>;
                    itemInlayLabel.text += IntensifyUtil.switchProStringToName(proList[0].ToString()) + "：" + proList[1];
                }
                if (i < tempVO.jewel_list.Count - 1)
                    itemInlayLabel.text += "\n";
            }

            // The cursor moves by the label's printed height because the jewel lines are all in
            // one label.
            containMAXHeight -= (int)itemInlayLabel.printedSize.y;
            separatorSprite5.gameObject.SetActive(true);
            separatorSprite5.transform.localPosition = new Vector3(175, containMAXHeight, 0);
        }
        // With no regular jewels but some special ones, only the header is written and the cursor
        // moves a fixed 24 for it.
        if (tempVO.jewel_list.Count <= 0 && tempVO.specialJewel.Count > 0)
        {
            containMAXHeight -= 5;
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight, 0);
            itemInlayLabel.text = LanUtil.getValue(107032);
            containMAXHeight -= 24;
        }
        // Special jewel lines are appended to the same label as the regular ones; entries with
        // obj_id 0 are skipped. The cursor moves a fixed 24 per shown entry instead of using
        // printed height, and the separator is moved after each, so it ends below the last one.
        for (int i = 0; i < tempVO.specialJewel.Count; i++)
        {
            if (tempVO.specialJewel[i].obj_id != 0)
            {
                ToolVO tempToolVO = MoreUtil.getVoById(tempVO.specialJewel[i].obj_id.ToString());
                itemInlayLabel.text += "\n[96fec2]" + tempToolVO.name + "[-]     ";
                for (int j = 0; j < tempToolVO.proList.Count; j++)
                {
                    List<object> proList = tempToolVO.proList[j] as List<object>;
                    itemInlayLabel.text += IntensifyUtil.switchProStringToName(proList[0].ToString()) + "：" + proList[1];
                }
                containMAXHeight -= 24;
                separatorSprite5.gameObject.SetActive(true);
                separatorSprite5.transform.localPosition = new Vector3(175, containMAXHeight, 0);
            }
        }
        // The suit section needs both the suit info and the item itself to pass the
        // colour-at-least-4 and level-at-least-20 thresholds, and packType must be 1.
        if (tempVO.suitInfo != null && tempVO.suitInfo.color >= 4 && tempVO.suitInfo.level >= 20)
        {
            if (tempVO.packType == 1 && tempVO.color >= 4 && tempVO.use_lvl >= 20)
            {
                String str = LanUtil.getValue(100559);
                containMAXHeight -= 5;
                suitLabel.text = LanUtil.getValue(107033) + "\n" ;
                Dictionary<String, object> config = IntensifyConfig.getConfig();
                // Bonus rows come from the config path "6.suits.{colour}.{level}.{property}",
                // where the property name comes from ProType for this item's part; a missing path
                // gives null, which SetSuitPro turns into an empty string.
                List<object> propertyList = JsonUtil.getMiniObject(config, "6.suits." + tempVO.suitInfo.color + "." + tempVO.suitInfo.level + "." + ProType) as List<object>;
                // Fills the format string with suit level, colour name, property name, the piece
                // count (or "6" when upper_is_suit is 1) and 6, in the suit colour.
                suitLabel.text += FontConfig.makeColorStr(string.Format(str, tempVO.suitInfo.level.ToString(), ToolUtil.colorStr[tempVO.suitInfo.color],
                    IntensifyUtil.switchProStringToName(ToolUtil.proType[tempVO.suitInfo.suit_type]), tempVO.suitInfo.upper_is_suit == 1
                        ? "6" : tempVO.suitInfo.count.ToString(),
                        6), ToolUtil.QuasInt[tempVO.suitInfo.color]);
                suitLabel.text += AllEquipSameWithThis(tempVO.suitInfo.color) + "\n";
                suitLabel.text += SetSuitPro(propertyList);
                // Font size is set after the text but before printedSize is read, so the height
                // below reflects the chosen size.
                if (tempVO.suitInfo.upper_is_suit == 1)
                    suitLabel.fontSize = 18;
                else
                    suitLabel.fontSize = 20;
                // The background goes at the cursor and the label 3 lower; the background height
                // is the label height plus 3 so it covers the label exactly.
                suitBg.gameObject.SetActive(true);
                suitBg.transform.localPosition = new Vector3(25, containMAXHeight, 0);
                containMAXHeight -= 3;
                suitLabel.transform.localPosition = new Vector3(30, containMAXHeight, 0);
                containMAXHeight -= (int)suitLabel.printedSize.y;
                suitBg.SetDimensions(300, (int)suitLabel.printedSize.y + 3);
            }
        }

        // Recorded before the cursor is clamped, so it reflects the full content depth.
        maxHeight = DataUtils.absInt(containMAXHeight) + 3;
        // Scrolling case. With a full depth of 700, the collider has centre y -(700+168)/2+4 =
        // -430 and height 700-168 = 532, covering the whole content; the cursor is then clamped to
        // -490, so the clip window has centre y -(490+168)/2+4 = -325 and height 322, both with
        // width fw.w.
        if (DataUtils.absInt(containMAXHeight) > defaultHeight)
        {
            downBtn.gameObject.SetActive(true);
            upBtn.gameObject.SetActive(true);
            uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
            int clippingX = fw.w / 2;
            int clippingY = -(DataUtils.absInt(containMAXHeight) + startY) / 2+4;
            int clippingZ = DataUtils.absInt(containMAXHeight) - startY;
            int clippingAll = fw.w;
            bc = uiPanel.gameObject.AddComponent<BoxCollider>();
            bc.center = new Vector3(clippingX, clippingY);
            bc.size = new Vector3(clippingAll, clippingZ);
            // From here the layout continues as if the content ended at -490, so the price line
            // and background stay at a fixed depth while the clipped block scrolls.
            containMAXHeight = -defaultHeight;
            clippingX = fw.w / 2;
            clippingY = -(DataUtils.absInt(containMAXHeight) + startY) / 2+4;
            clippingZ = DataUtils.absInt(containMAXHeight) - startY;
            clippingAll = fw.w;
            uiPanel.baseClipRegion = new Vector4(clippingX, clippingY, clippingAll, clippingZ);
            dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
            // Scale up restricts dragging to the vertical axis; UIDragPanelContents on the same
            // object lets the collider above pass drags to the panel.
            dragPanel.scale = Vector3.up;
            uiPanel.gameObject.AddComponent<UIDragPanelContents>();
        }
        
        // Price line sits 10 below the content, and the buttons are placed 10 further down at its
        // right end.
        containMAXHeight -= 10;
        itemPriceText.transform.localPosition = new Vector3( 30, containMAXHeight, 0);
        downBtn.setLocation(270,containMAXHeight-10,-10);
        upBtn.setLocation(305,containMAXHeight-10,-10);
        // A positive sysPrice shows the price with the money icon named from sellMoneyType;
        // otherwise a different text is shown and the icon is hidden.
        if (tempVO.sysPrice > 0)
        {
            itemPriceText.text = LanUtil.getValue(105501) + "    " + tempVO.sysPrice;
            moneySprite.spriteName = "money_" + tempVO.sellMoneyType;
            moneySprite.transform.localPosition = new Vector3(65, -10, 0);
            moneySprite.MakePixelPerfect();
            moneySprite.gameObject.SetActive(true);
        }
        else
        {
            itemPriceText.text = LanUtil.getValue(105502);
            moneySprite.gameObject.SetActive(false);
        }
        // The final cursor depth, 35 below the price line, sets both the CompareWindow background
        // and this board; the board is 30 narrower and 52 shorter, matching its (15,-42) offset
        // from the panel's top-left.
        containMAXHeight -= 35;
        fw.setBGsize(DataUtils.absInt(containMAXHeight));
        bgSprite.SetDimensions(fw.w - 30, DataUtils.absInt(containMAXHeight) - 52);
        // The board has a top-left pivot, so its corners are at (0,0), (width,0), (0,-height) and
        // (width,-height); each decoration is placed by half its own size inward from one corner,
        // and some are shifted 6 units outward.
        flowBoard1.transform.localPosition =  new Vector2(flowBoard1.width / 2, flowBoard1.height / -2);
        flowBoard2.transform.localPosition = new Vector2(bgSprite.width - flowBoard2.width / 2,bgSprite.height*-1 + flowBoard2.height / 2);
        flowBoard3.transform.localPosition = new Vector2(flowBoard3.width / 2 - 6, bgSprite.height * -1 + flowBoard3.height / 2 - 6);
        flowBoard4.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6, bgSprite.height * -1 + flowBoard4.height / 2 - 6);
        flowBoard5.transform.localPosition = new Vector2(bgSprite.width - flowBoard4.width / 2 + 6, flowBoard5.height / -2 + 6);
        // Clearing the stored arguments stops a later initComponet from replaying this call.
        Comparewin = null;
        _dressData = null;
        int ddd = tempVO.intensifyLevel;

        // The tens digit of intensifyLevel picks the star tier and the units digit says how many
        // stars get the next tier: level 23 gives temp 2, so stars 0 to 2 use tier 3 and stars 3
        // to 9 use tier 2.
        for (int i = 0; i < 10; i++)
        {
            int temp = ddd / 10;
            if (i < ddd % 10)
            {
                spriteList[i].spriteName = LanUtil.StringProfile("equipStar", (temp + 1).ToString());
            }
            else
            {
                spriteList[i].spriteName = LanUtil.StringProfile("equipStar", temp.ToString());
            }
        }

    }

    /// <summary>
    /// Returns "+n" for property pro, where n is the absolute difference between the ".0" and ".1"
    /// values stored under "{property}.{intensifyLevel-1}" in the config's "1.refine_result" entry
    /// for this equipment part. It returns "" when the config is missing, no entry matches the
    /// part, pro is not in the part's property list, the level is 0 (both values become 0), or the
    /// difference is 0.
    /// </summary>
    private string equipDetail(ToolVO tempVO, string pro)
    {
        EquipVO tempEquipVO = tempVO as EquipVO;
        string result = "";
        if (IntensifyConfig.getConfig() != null)
        {
            List<string> done = IntensifyUtil.getProString();
            Dictionary<string, object> EquipData =
            JsonUtil.getMiniObject(IntensifyConfig.getConfig(), 1.ToString()) as Dictionary<string, object>;
            int resultCount = (JsonUtil.getMiniObject(EquipData, "refine_result") as List<object>).Count;
            object[] keyParts;
            for (int i = 0; i < resultCount; i++)
            {
                if (JsonUtil.getInt(EquipData, "refine_result." + i + ".equip_part") == tempEquipVO.part)
                {
                    Dictionary<string, object> listFine = JsonUtil.getMiniObject(EquipData, "refine_result." + i) as Dictionary<string, object>;
                    // intensifyProArray is indexed from zero while part numbers are used with a
                    // minus one, so part must be at least 1.
                    List<string> thisPro = IntensifyUtil.intensifyProArray[tempEquipVO.part - 1];
                    for (int j = 0; j < thisPro.Count; j++)
                    {
                        int before;
                        if (tempEquipVO.intensifyLevel != 0)
                        {
                            keyParts = new object[] { thisPro[j], ".", tempEquipVO.intensifyLevel - 1, ".0" };
                            before = JsonUtil.getInt(listFine, string.Concat(keyParts));
                        }
                        else
                            before = 0;
                        int after;
                        if (tempEquipVO.intensifyLevel != 0)
                        {
                            keyParts = new object[] { thisPro[j], ".", tempEquipVO.intensifyLevel - 1, ".1" };
                            after = JsonUtil.getInt(listFine, string.Concat(keyParts));
                        }
                        else
                            after = 0;

                        // Both values are read for every property, but only the entry equal to pro
                        // builds the result and then ends the loop.
                        if (thisPro[j] == pro)
                        {
                            if (DataUtils.absInt(before - after) == 0)
                            {
                                break;
                            }
                            result += "+" + (DataUtils.absInt(before - after)).ToString();
                            break;
                        }
                    }
                    // Only the first refine_result entry for this part is used.
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Pads a value with trailing spaces so the text after it starts near the same column; longer
    /// strings get fewer spaces, and strings of length 0 or over 10 are returned unchanged.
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
        return str;
    }
    /// <summary>
    /// Returns padding only, not the string itself, for the gap between two wash entries on one
    /// row; lengths 1 to 5 get shorter padding as they grow, any other length gets the default
    /// string.
    /// </summary>
    private string getSpaceByStr(string str)
    {
        string cc= "          ";
        if (str.Length == 1)
        {
            cc =  "             ";
        }
        else if (str.Length == 2)
        {
            cc =  "           ";
        }
        else if (str.Length == 3)
        {
            cc =  "         ";
        }
        else if (str.Length == 4)
        {
            cc =  "       ";
        }
        else if (str.Length == 5)
        {
            cc =  "      ";
        }
        return cc;
    }
    /// <summary>
    /// Property name for this item's part, derived from its id through IntensifyUtil; it keys the
    /// suit config and decides which parts AllEquipSameWithThis lists.
    /// </summary>
    private string ProType
    {
        get
        {
            int part = ToolUtil.getEquipsPart(tempVO.id);
            return IntensifyUtil.GetPropertyNameByPart(part);
        }
    }

    /// <summary>
    /// 所有部件里跟自己"属性强化"相同的列表
    /// </summary>
    /// <returns></returns>
    private string AllEquipSameWithThis(int color)
    {
        string thisColour = "";
        // Starts at 1, so index 0 of partLabel is never listed; only parts whose property name
        // equals this item's ProType are included.
        for (int i = 1; i < ToolUtil.partLabel.Length; i++)
        {
            if (IntensifyUtil.GetPropertyNameByPart(i) == ProType)
            {
                if (tempVO.packType == 1)
                {
                    // When upper_is_suit is 1, every matching part is shown in the suit colour
                    // without checking what the player has equipped.
                    if (tempVO.suitInfo.upper_is_suit == 1)
                    {
                        thisColour += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasInt[color]) + " ";
                    }
                    else
                    {
                        if (PlayerInfoUtil.equipList.ContainsKey(i))
                        {
                            // An equipped piece in slot i counts when it has colour at least 4,
                            // level at least 20, the suit's colour, and either level at least the
                            // suit level (is_min_level non-zero) or exactly the suit level
                            // (is_min_level 0); otherwise it is grey, and so is an empty slot.
                            if (PlayerInfoUtil.equipList[i].color >= 4 && 
                                PlayerInfoUtil.equipList[i].use_lvl >= 20 &&
                                PlayerInfoUtil.equipList[i].color == tempVO.suitInfo.color &&
                                (tempVO.suitInfo.is_min_level != 0 ? PlayerInfoUtil.equipList[i].use_lvl >= tempVO.suitInfo.level : PlayerInfoUtil.equipList[i].use_lvl == tempVO.suitInfo.level))
                            {
                                thisColour += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasInt[color]) + " ";
                            }
                            else
                            {
                                thisColour += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                            }
                        }
                        else
                        {
                            thisColour += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                        }
                    }
                }
                else
                {
                    // Outside packType 1, only this item's own part is coloured and every other
                    // matching part is grey.
                    if (i == ToolUtil.getEquipsPart(tempVO.id))
                        thisColour += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasInt[color]) + " ";
                    else
                        thisColour += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                }
            }
        }
        return thisColour;
    }

    /// <summary>
    /// 装备强化属性设置
    /// </summary>
    private string SetSuitPro(List<object> config)
    {
        string prostr = "";
        if (config == null) return "";
        for (int i = 0; i < config.Count; i++)
        {
            // Partial suit: the 3-piece line is green from 3 pieces and grey below; the 6-piece
            // line is always grey here because count is below 6 in this branch.
            if (tempVO.suitInfo.upper_is_suit == 0 && tempVO.suitInfo.count < 6)
            {
                if (i == 0)
                {
                    prostr += (tempVO.suitInfo.count < 3 ? "[7f7f7f]" : "[00ff00]")
                      + string.Format(LanUtil.getValue(100562), "3") + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+"
                      + JsonUtil.getFloat(config, i + ".1") + "[-]";
                }
                else if (i == 1)
                {
                    prostr += (tempVO.suitInfo.count < 6 ? "[7f7f7f]" : "[00ff00]")
                      + string.Format(LanUtil.getValue(100562), "6") + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+"
                      + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                }
            }
            else if (tempVO.suitInfo.upper_is_suit == 1)
            {
                if (i == 0)
                {
                    prostr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "3") + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+"
                    + JsonUtil.getFloat(config, i + ".1") + "[-]" + LanUtil.getValue("108154");
                }
                else if (i == 1)
                {
                    prostr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "6") + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+"
                      + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                }
            }
            else if (tempVO.suitInfo.count == 6)
            {
                if (i == 0)
                {
                    prostr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "3") + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+"
                    + JsonUtil.getFloat(config, i + ".1") + "[-]";
                }
                else if (i == 1)
                {
                    prostr += "[00ff00]" + string.Format(LanUtil.getValue(100562), "6") + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+"
                    + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                }
            }
            // A newline separates entries, so entries past index 1 add only blank lines.
            if (i < config.Count - 1)
                prostr += "\n";
        }
        return prostr;
    }

  
}
