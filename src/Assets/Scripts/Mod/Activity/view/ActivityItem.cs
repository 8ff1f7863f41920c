/*
 * A list cell that shows one reward as a ToolImage. The image is built once in createChildren,
 * refilled from a ToolVO in setData and cleared in clean.
 */
using AssemblyCSharp;

// 活动详情里的一件奖励物品
public class ActivityItem : DragListCell
{
	private ToolImage itemImage;

	protected override void createChildren()
	{
		base.createChildren();
		itemImage = UICreate.create<ToolImage>(gameObject, colliderOffset.x, colliderOffset.y);
		itemImage.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.ShowSingleGrid = true;
		itemImage.cellType = 12;
	}

	protected override void setData(object v)
	{
		base.setData(v);
		itemImage.Value = v as ToolVO;
	}

	public override void clean()
	{
		if (itemImage != null)
			itemImage.Clean();
	}
}
