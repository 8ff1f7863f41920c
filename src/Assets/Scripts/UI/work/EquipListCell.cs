/*
 * Builds one row of an equipment list: background, selection highlight, icon, name, guide tip, a
 * "+" marker, and a shield that covers items whose career differs from the player's. setData binds
 * an EquipListData and may claim the selection kept in the static
 * PlayerEquipBase.selectIndex/selectCell pair, announcing it with "TransEquipInfo". Clicking a row
 * always claims the selection and first deselects the previously stored cell, so one row stays
 * highlighted.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class EquipListCell : DragListCell
{
    private UISprite cellBg;
    private UISprite cellBg1;
    private EquipImage equipImage;
    private UILabel nameLabel;
    //指引提示
    private UILabel tipLabel;
    //+号按钮
    private UISprite signSprite;

    private EquipListData listData;

    private UISprite shieldSprite;

    protected override void createChildren()
    {

        onClick = onAllClick;
        base.createChildren();
        cellBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 82.5f, 0);
        cellBg.SetDimensions(270, 95);
        cellBg.name = "cellBg";
        cellBg.depth = 0;
        // Same size and position as cellBg; this is the highlight that selected toggles.
        cellBg1 = UICreate.createUISprite(gameObject, "cellSelect", 82.5f, 0);
        cellBg1.SetDimensions(270, 95);
        cellBg1.name = "cellBg";
        cellBg1.depth = 0;
        cellBg1.gameObject.SetActive(false);

        shieldSprite = UICreate.createUISprite(gameObject, "defaultBaseboard5", 82.5f, 0);
        shieldSprite.SetDimensions(270, 95);
        shieldSprite.name = "shieldSprite";
        // Depth 10 keeps the shield above the backgrounds, name and tip, which use depths 0 to 2.
        shieldSprite.depth = 10;
        shieldSprite.gameObject.SetActive(false);

        GameObject o1 = new GameObject();
        equipImage = o1.AddComponent<EquipImage>();
        o1.name = "equipImage";
        o1.transform.parent = transform;
        equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        equipImage.setLocation(-5, 0, 0);
        equipImage.setPackImageDepth(3);
        // List icons skip the enhancement glow and the count label.
        equipImage.showEffect = false;
        equipImage.isCountLabelShow = false;

        nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        nameLabel.depth = 2;
        nameLabel.pivot = UIWidget.Pivot.Center;
        nameLabel.name = "nameLabel";
        nameLabel.transform.localPosition = new Vector3(120, 10);

        tipLabel = UICreate.createLabel(gameObject, LanUtil.getValue(100583), 78, -22, 100, 30, 20);
        tipLabel.depth = 2;
        tipLabel.name = "tipLabel";

        signSprite = UICreate.createUISprite(gameObject, "numBg", 205, 35);
        signSprite.SetDimensions(15, 15);
        signSprite.name = "signSprite";
        signSprite.depth = 2;
        signSprite.gameObject.SetActive(false);
    }

    private void onAllClick(GameObject go)
    {
        // Setting selectIndex to -1 and selectCell to this cell means a later setData pass neither
        // reselects by index nor auto-selects the first bound cell.
        PlayerEquipBase.selectIndex = -1;
        if (PlayerEquipBase.selectCell != null)
        {
            PlayerEquipBase.selectCell.selected(false);
        }
        PlayerEquipBase.selectCell = this;
        selected(true);
        // Wash wraps the item in a Hashtable with is_batch 0; every other type sends the EquipVO
        // itself.
        if (listData.type == HandleType.Wash)
        {
            var item = new System.Collections.Hashtable();
            item["is_batch"] = 0;
            item["item"] = listData.equipVo;
            AppFacade.getInstance().SendNotification("sEquipWashInfo", item);
        }
        else AppFacade.getInstance().SendNotification("TransEquipInfo", listData.equipVo);
        
    }

    protected override void setData(object data)
    {
        base.setData(data);

        listData = data as EquipListData;

        if (listData == null) return;
        // Auto-selection applies only to these five types. With selectIndex -1, the first cell
        // bound while selectCell is empty takes the selection. Otherwise the cell whose
        // equipVo.index equals selectIndex takes it, e.g. selectIndex 4 selects the row holding
        // the item with index 4.
        if (listData.type == HandleType.Intensify || listData.type == HandleType.Upgrade || listData.type == HandleType.Wash
				|| listData.type == HandleType.Inlay || listData.type == HandleType.ToOrange)
        {
            if (PlayerEquipBase.selectIndex == -1)
            {
                if (PlayerEquipBase.selectIndex == -1 && PlayerEquipBase.selectCell == null)
                {
                    PlayerEquipBase.selectCell = this;
                    selected(true);
                    AppFacade.getInstance().SendNotification("TransEquipInfo", listData.equipVo);
                }
            }
            else
            {
                if (listData.equipVo != null && listData.equipVo.index == PlayerEquipBase.selectIndex)
                {
                    PlayerEquipBase.selectCell = this;
                    selected(true);
                    AppFacade.getInstance().SendNotification("TransEquipInfo", listData.equipVo);
                }
            }
        }
        equipImage.cellType = CellType.HAVE_EQUIP;
        equipImage.Value = listData.equipVo;
        // equipVo must be set from here on. The shield covers items whose career differs from the
        // player's.
        shieldSprite.gameObject.SetActive(listData.equipVo.career != PlayerData.getInstance().data.career);
        nameLabel.text = ToolUtil.getEquipItemName(listData.equipVo);


    // Intensify, Upgrade and Inlay each show the + marker based on their own PlayerEquipPanel
    // check.
    if (listData.type == HandleType.Intensify)
        signSprite.gameObject.SetActive(PlayerEquipPanel.IsCanIntensify(listData.equipVo));
    else if (listData.type == HandleType.Upgrade)
        signSprite.gameObject.SetActive(PlayerEquipPanel.IsCanUpgrade(listData.equipVo));
    else if (listData.type == HandleType.Inlay)
        signSprite.gameObject.SetActive(PlayerEquipPanel.isCanInlay(listData.equipVo));
    else if (listData.type == HandleType.Resolve)
    {
        // During the "EquipResolve" guide, the first unenhanced item bound at cellSeqIndex 3 or
        // lower is stored in EquipResolveWindow.NonIntensifyCell. It is stored once, because the
        // field must still be null.
        if (NewBieUtil.IsGuiding("EquipResolve"))
        {
            if (listData.equipVo.intensifyLevel == 0 && EquipResolveWindow.NonIntensifyCell == null)
	        {

                if (cellSeqIndex <= 3) EquipResolveWindow.NonIntensifyCell = this;
	        }
        }
    }
    }

    public override void selected(bool s)
    {
        base.selected(s);
        if (cellBg) cellBg1.gameObject.SetActive(s);
    }

    public override void clean()
    {
        base.clean();
        if (equipImage != null)
        {
            equipImage.Clean();
            equipImage = null;
        }
    }
}

/// <summary>
/// Row payload: the equipment to show, plus the HandleType that picks the marker check, the
/// auto-selection rule and the click notification.
/// </summary>
public class EquipListData
{
    public EquipVO equipVo;

    public HandleType type;
}
