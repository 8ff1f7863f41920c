/*
 * Renders one row of a draggable list as a mount-equipment entry: a background board, a name label
 * tinted by item quality, a caption read from the language table, and an equipment icon with a
 * grid frame. Clicking anywhere on the row broadcasts "putInMountEquip" with the row's bag index,
 * so the code handling that notification decides what to equip. Children are built once in
 * createChildren, and setData refills them whenever the list rebinds the row.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class MountEquipListItem : DragListCell
{
    private UISprite cellBg;
    private UILabel lblName;
    private UILabel lblPutIn;
    private EquipImage equipImage;
    private EquipVO data;
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    public MountEquipListItem()
    {

    }

    protected override void createChildren()
    {
        onClick = onAllClick;
        base.createChildren();
        cellBg = UICreate.createUISprite(gameObject, "defaultBoard4", 82.5f, 0, null, null);
        cellBg.SetDimensions(269, 100);
        cellBg.name = "cellBg";
        cellBg.depth = 0;

        lblName = UICreate.createLabel(gameObject, "", 72, 13, 100, 30, 20);
        lblName.fontSize = 24;
        lblName.depth = 1;
        lblName.name = "lblName";
        lblName.effectStyle = UILabel.Effect.None;

        lblPutIn = UICreate.createLabel(gameObject, LanUtil.getValue(110908), 80, -20, 100, 30, 20);
        lblPutIn.depth = 1;
        lblPutIn.name = "lblPutIn";
        lblPutIn.effectStyle = UILabel.Effect.None;

        GameObject fastRecoveryImageGo = UICreate.createGameObject(gameObject, 0f, 0f, 0f);
        fastRecoveryImageGo.name = "equipImage";
        equipImage = UICreate.create<EquipImage>(fastRecoveryImageGo, 0f, 0f, 0f);
        equipImage.cellType = ECellType.EINVENTORY;
        equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        equipImage.showItemCount = false;
        equipImage.ShowSingleGrid = false;
        equipImage.showBind = false;
        equipImage.setPackImageDepth(2);

        // Grid frame drawn on the icon itself at depth 2, kept in cleanList with the other atlas
        // backgrounds.
        UIAtlasSimpleBg otherBg = UICreate.createUIAtlasSimpleBg(equipImage.gameObject, UrlManager.ModuleAtlasPath("otherToolIcon", "equip_grid", "uiatlas"), 0, 0, 1, 1, 0f);
        otherBg.depth = 2;
        cleanList.Add(otherBg);
    }

    private void onAllClick(GameObject go)
    {
        // Sends the bag slot index of the bound item, not its id.
        AppFacade.getInstance().SendNotification("putInMountEquip", data.index);
    }

    protected override void setData(object obj)
    {
        base.setData(obj);
        data = obj as EquipVO;
        // Widgets exist only after createChildren, so an earlier call just stores data without
        // touching them.
        if (lblName != null)
        {
            // Wraps the name in an NGUI colour tag looked up by the item's color value, then
            // closes it with [-] so only the name is tinted.
            string pre = "[" + ToolUtil.QuasInt[data.color] + "]";
            lblName.text = pre + data.name + "[-]";
            equipImage.Value = data;
        }
    }

    public override void selected(bool s)
    {
        base.selected(s);
    }

    public override void clean()
    {
        base.clean();
    }
}
