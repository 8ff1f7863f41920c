/*
 * Drag-list cell holding one PackImage. createChildren builds it as a draggable child, setData
 * assigns the item, and clean releases it.
 */
using UnityEngine;
using AssemblyCSharp;

public class MainItemCell : DragListCell {
    public PackImage packImage;

    protected override void createChildren() {
        GameObject html = new GameObject();
        packImage = html.AddComponent<PackImage>();
        html.name = "dragImage";
        html.transform.parent = gameObject.transform;
        packImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        packImage.setLocation(0, 0, 0);
        packImage.setPackImageDepth(3);
        packImage.cellType = 12;
		// UIDragPanelContents lets drags on the image move the enclosing draggable panel.
		packImage.gameObject.AddComponent<UIDragPanelContents> ();
    }

    protected override void setData(object obj) {
        // The "as" cast passes null for any object that is not an IToolVO.
        packImage.Value = obj as IToolVO;
    }

    //清理，回收cell
    public override void clean() {
        // The null check and reset let clean run more than once without error.
        if (packImage != null) {
            packImage.Clean();
            packImage = null;
        }
    }
}
