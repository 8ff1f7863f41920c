/*
 * Shows one wedding option. setData builds a picture, a cost label, a required-item icon and a
 * hidden selection frame from a WeddingCostVO. Clicking the picture reports this item's Index to
 * the GodsentMarriageWindow on the parent transform, and SetGray shows or hides the frame.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 天赐良缘窗口里的一种婚礼:图、花费、需要的道具;点击选中(SetGray(true)为选中的框)
/// </summary>
public class WeddingCostItem : MonoBehaviour
{
	public int Index;
	public WeddingCostVO data;

	private UIAtlasSimpleBg image;
	private UILabel lblCost;
	private ToolImage prop;
	private UISprite selectFrame;

	public void SetLocation(float x, float y)
	{
		transform.localPosition = new Vector3(x, y, 0);
	}

	public void setData(WeddingCostVO vo)
	{
		data = vo;
		gameObject.name = vo.weddingType;
		image = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("wedding", vo.weddingType, "uiatlas"), 0, 40, 260, 300);
		image.depth = 1;
		// NGUI raises onClick only on objects that have a collider, so the box is sized to the
		// 260x300 picture to make the picture clickable.
		BoxCollider box = image.gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(260, 300, 0);
		UIEventListener.Get(image.gameObject).onClick = OnClick;
		lblCost = UICreate.createNormalLabel(gameObject, vo.weddingCost, -120, -130, 240, 30, 20);
		lblCost.name = "lblCost";
		lblCost.depth = 2;
		prop = UICreate.create<ToolImage>(gameObject, 0, -190);
		prop.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		prop.cellType = 12;
		prop.Value = MoreUtil.PackVo(vo.propId);
		prop.setPackImageDepth(2);
		selectFrame = UICreate.createUISprite(gameObject, "selectFrame", 0, 40);
		selectFrame.SetDimensions(270, 310);
		selectFrame.depth = 3;
		selectFrame.gameObject.SetActive(false);
	}

	private void OnClick(GameObject go)
	{
		// Index must be assigned by whoever creates the item. The direct parent must carry a
		// GodsentMarriageWindow, otherwise GetComponent returns null and this call throws.
		transform.parent.GetComponent<GodsentMarriageWindow>().SetCurrentSelected(Index);
	}

	public void SetGray(bool selected)
	{
		selectFrame.gameObject.SetActive(selected);
	}

	private void OnDestroy()
	{
		// Releases the atlas picture when the item is destroyed. It is skipped when setData never
		// ran.
		if (image != null)
			image.Clean();
	}
}
