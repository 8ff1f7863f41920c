/*
 * A list cell that shows one talisman: background, head and name images, an activation flag, a
 * level badge and a selection frame. createChildren builds the widgets at fixed positions and
 * depths, and setData fills them from a TalismanVo. It also looks up srcId and skillId in the
 * talisman config and writes them back onto that TalismanVo. Only one cell is selected at a time,
 * tracked in the static TalismanData.selectItem. Clicking a cell, or binding data while nothing is
 * selected, moves that selection and sends a "ClickTalisman" notification with the cell's data.
 */
using UnityEngine;
using AssemblyCSharp;

public class TalismanItem : DragListCell
{
    private UISprite itemBg;

    private UIAtlasSimpleBg itemHead;
    private UIAtlasSimpleBg itemName;

    private UIAtlasSimpleBg activityFlag;

    private UIAtlasSimpleBg qualityBg;
    private UILabel qualityLabel;

    private UISprite itemSelectBg;

    private TalismanVo data;

    protected override void createChildren()
    {
        onClick = OnAllClick;
        base.createChildren();

        //背景
        itemBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard6");
        itemBg.SetDimensions(272, 85);
        itemBg.depth = 0;

        //头像
        itemHead = UICreate.createUIAtlasSimpleBg(this.gameObject, "", -83, 0, 120, 100);
        itemHead.depth = 1;

        //名字
        itemName = UICreate.createUIAtlasSimpleBg(this.gameObject, "", 34, 0, 160, 35);
        itemName.depth = 2;

        //可激活标志
        activityFlag = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("talisman", "canActivity", "uiatlas"), 100, 10, 79, 68);
        activityFlag.depth = 5;
        // Stays hidden until setData finds activityState 2.
        activityFlag.gameObject.SetActive(false);

        //等级底框
        qualityBg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("talisman", "qualityBg", "uiatlas"), 165, 0, 35, 80);
        qualityBg.depth = 2;
        // The badge background, its label and the selection frame start hidden and are shown only
        // while this cell is the selected one.
        qualityBg.gameObject.SetActive(false);

        //等级标签
        qualityLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        qualityLabel.pivot = UIWidget.Pivot.Center;
        qualityLabel.name = "qualityLabel";
        qualityLabel.color = new Color32(255, 255, 217, 255);
        qualityLabel.fontSize = 24;
        qualityLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
        qualityLabel.SetDimensions(35, 80);
        qualityLabel.transform.localPosition = new Vector3(165, 0);
        qualityLabel.depth = 3;
        qualityLabel.gameObject.SetActive(false);

        //选中框
        itemSelectBg = UICreate.createUISprite(this.gameObject, "select_Frame");
        itemSelectBg.SetDimensions(273, 86);
        // Depth 1 puts the frame above the background (0) at the same depth as the head image.
        itemSelectBg.depth = itemBg.depth + 1;
        itemSelectBg.name = "select";
        itemSelectBg.gameObject.SetActive(false);
    }

    private void OnAllClick(GameObject go)
    {
        // Clicking the cell that is already selected does nothing, so no repeat notification is
        // sent and the stored star values are not reset.
        if (TalismanData.selectItem == this) return;

        // The old cell is deselected first, so only one cell shows the badge and frame.
        if (TalismanData.selectItem != null) TalismanData.selectItem.selected(false);
        TalismanData.selectItem = this;
        selected(true);

        AppFacade.getInstance().SendNotification("ClickTalisman", data);

        // -1 marks the stored star values as empty once the selection changes.
        TalismanData.lastRankStar = -1;
        TalismanData.lastQualityStar = -1;

    }

    protected override void setData(object obj)
    {
        base.setData(obj);

        data = obj as TalismanVo;
        // When isUpgrade is set, the badge shows rankLvl, otherwise qualityLvl, and GetLvlName
        // uses the matching naming scheme.
        if(data.isUpgrade)
        {
            qualityLabel.text = TalismanData.GetLvlName(data.rankLvl, data.isUpgrade);
        }
        else
        {
            qualityLabel.text = TalismanData.GetLvlName(data.qualityLvl, data.isUpgrade);
        }
        // The head image key depends on rank grade. For example, id 3 with rankGrade 2 reads
        // "3.srcId.2".
        data.srcId = JsonUtil.getString(TalismanData.getConfig(), data.id + ".srcId." + data.rankGrade);
		data.skillId = JsonUtil.getInt(TalismanData.getConfig(), data.id + ".skillId");


        // The name image is keyed by id, for example "name_3".
        itemName.Url = UrlManager.ModuleAtlasPath("talisman", "name_" + data.id, "uiatlas");
        itemHead.Url = UrlManager.ModuleAtlasPath("talisman", data.srcId, "uiatlas");

        itemName.MakePixelPerfect();
        itemHead.MakePixelPerfect();

		// States 0 and 2 are both greyed out and only state 1 shows in colour. State 2 also shows
		// the activation flag below.
		if(data.activityState == 0)//未激活
		{
			itemName.setGray(true);
			itemHead.setGray(true);	
		}
		else if(data.activityState == 1)//激活
		{
			itemName.setGray(false);
			itemHead.setGray(false);	
		}
		else if(data.activityState == 2)//允许激活
		{
			itemName.setGray(true);
			itemHead.setGray(true);				
		}

        activityFlag.gameObject.SetActive(data.activityState == 2);

        // The first cell bound while nothing is selected becomes the default selection and
        // announces itself, the same way a click would.
        if (TalismanData.selectItem == null)
        {
            TalismanData.selectItem = this;
            TalismanData.selectItem.selected(true);
            AppFacade.getInstance().SendNotification("ClickTalisman", data);
        }
        // Shows the selected visuals again when a cell that is still the selection is bound again.
        if(TalismanData.selectItem == this)
        {
            qualityBg.gameObject.SetActive(true);
            qualityLabel.gameObject.SetActive(true);
            itemSelectBg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The badge background, badge label and frame are always shown or hidden together.
    /// </summary>
    public override void selected(bool s)
    {
        base.selected(s);
        if(s)
        {
            qualityBg.gameObject.SetActive(true);
            qualityLabel.gameObject.SetActive(true);
            itemSelectBg.gameObject.SetActive(true);
        }
        else
        {
            qualityBg.gameObject.SetActive(false);
            qualityLabel.gameObject.SetActive(false);
            itemSelectBg.gameObject.SetActive(false);
        }
    }

    public override void clean()
    {
        base.clean();
        // Atlas-backed widgets are released with Clean before their reference is dropped. Plain
        // sprites are only set to null.
        if (itemBg != null)
        {
            itemBg = null;
        }
        if (itemHead != null)
        {
            itemHead.Clean();
	        itemHead = null;
        }
        if (itemName != null)
        {
            itemName.Clean();
	        itemName = null;
        }
        if (activityFlag != null)
        {
            activityFlag.Clean();
	        activityFlag = null;
        }
        if (qualityBg != null)
        {
            qualityBg.Clean();
            qualityBg = null;
        }
        if (itemSelectBg != null)
        {
            itemSelectBg = null;
        }
    }
}
