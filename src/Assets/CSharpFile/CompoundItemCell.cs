/*
 * A list cell that shows one CompoundData entry as an item image, a coloured name and a count.
 * Clicking the cell records it as the window's selected cell and broadcasts its data as
 * selectCompoundItem, which CompoundMediator passes to the window.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 合成列表的格子:合成出的物品与可合成次数;点击选中并通知合成窗口显示它的材料
/// </summary>
public class CompoundItemCell : DragListCell
{
	private ToolImage image;
	private UILabel nameLabel;
	private UILabel countLabel;

	protected override void createChildren()
	{
		base.createChildren();
		image = UICreate.create<ToolImage>(gameObject);
		image.name = "image";
		image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		image.setLocation(0, 40, 0);
		// The image hides its own count because countLabel shows the number of times the item can
		// be compounded.
		image.showItemCount = false;
		nameLabel = UICreate.createLabel(gameObject, "", 0, -20, 100, 30, 20);
		nameLabel.name = "nameLabel";
		nameLabel.pivot = UIWidget.Pivot.Center;
		countLabel = UICreate.createLabel(gameObject, "", 0, -50, 100, 30, 20);
		countLabel.name = "countLabel";
		countLabel.pivot = UIWidget.Pivot.Center;
		onClick = onCellClick;
	}

	protected override void setData(object v)
	{
		base.setData(v);
		CompoundData cd = v as CompoundData;
		// Data that is not a CompoundData leaves the image and labels as they were.
		if (cd == null)
			return;
		ToolVO vo = MoreUtil.getVoById(cd.id.ToString());
		// The looked-up item VO takes the entry's bind value before the image and the coloured
		// name are built from it.
		vo.bind = cd.bind;
		image.Value = vo;
		nameLabel.text = ToolUtil.getItemNameWithColor(vo);
		countLabel.text = cd.count.ToString();
	}

	private void onCellClick(GameObject go)
	{
		CompoundWindow.selectCell = this;
		AppFacade.getInstance().SendNotification("selectCompoundItem", data);
	}

	public override void clean()
	{
		// The null check and reset let clean run more than once without touching a released image.
		if (image != null)
		{
			image.Clean();
			image = null;
		}
	}
}
