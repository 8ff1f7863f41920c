/*
 * Shows one book icon in the book-selection grid built by MixSkillPanelItem. Init must run before
 * SetData, and the icon passes drags to the UIDraggablePanel two parents up.
 */
using UnityEngine;
public class MixMixItem : MonoBehaviour
{
	private ToolImage thingImage;
	ToolVO toolVO;

	public void Init ()
	{
		thingImage=UICreate.create<ToolImage>(gameObject);
		thingImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		thingImage.showBind = true;
		thingImage.showItemCount = false;
		thingImage.cellType = CellType.MIX_PANEL;
		thingImage.setPackImageDepth(5);	
		thingImage.can_click = true;
		thingImage.gameObject.AddComponent<UIDragPanelContents>().draggablePanel 
			= gameObject.transform.parent.parent.GetComponent<UIDraggablePanel>();
	}

	public void SetData (string id)
	{
		toolVO = new ToolVO();
		toolVO=MoreUtil.PackVo(id);
		thingImage.Value=toolVO;
	}
}
