/*
 * One horizontal reward cell in the hunter award list. It shows a bound-aware item icon without a
 * count and forwards cell clicks to that icon.
 */
using AssemblyCSharp;
using UnityEngine;


public class HunterAwardItem : DragListCell
{
    private ToolImage thingImage;
    private ToolVO toolVO;
    private HunterAwardVO vo;

    protected override void createChildren()
    {
        // The handler is set before base.createChildren runs.
        this.onClick = ClickBtn;
        base.createChildren();
        thingImage = UICreate.create<ToolImage>(base.gameObject, 0, 0, 0);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.showItemCount = false;
        thingImage.cellType = PackUtil.CELL_TYPE_12;
        thingImage.setPackImageDepth(5);
        // A zero-size collider leaves clicks to the cell, which hands them to the icon through
        // ClickBtn.
        thingImage.setBoxColliderPro(Vector3.zero, Vector3.zero);
    }

    protected override void setData(object data)
    {
        base.setData(data);
        vo = data as HunterAwardVO;
        toolVO = new ToolVO();
        // PackVo replaces the freshly constructed ToolVO; bind and count from the award are then
        // copied onto the result.
        toolVO = MoreUtil.PackVo(vo.id);
        toolVO.bind = vo.bind;
        toolVO.counts = vo.count;
        thingImage.Value = toolVO;

    }

    #region 事件
    private void ClickBtn(GameObject go)
    {
        thingImage.OnClick();
    }
    #endregion
}
