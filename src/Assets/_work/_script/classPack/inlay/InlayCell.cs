/*
 * Socket or gem-list cell. setData clears the previous children and then shows one of three
 * things: a draggable gem when there is one, an add button for an open empty socket, or the open
 * level for a closed socket. A list cell (type 2) with no gem shows only its grid. ResetGrid swaps
 * the grid sprite.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 镶嵌格子:开启的孔或宝石列表里放可拖动的宝石(dragImage),空的开启孔显示加号(addBtn),未开启的孔显示开启等级
/// </summary>
public class InlayCell : DragListCell
{
	public int w = 80;
	public int h = 80;
	public DragImage dragImage;
	public CustomInlayButton addBtn;
	private UILabel lockLabel;
	private UISprite grid;

	protected override void createChildren()
	{
		grid = UICreate.createUISprite(gameObject, "single_grid");
		grid.name = "grid";
		grid.SetDimensions(w, h);
	}

	protected override void setData(object v)
	{
		base.setData(v);
		InlayData d = v as InlayData;
		// Clearing first keeps a reused cell from stacking old and new children.
		clean();
		// Null data leaves the cell as an empty grid.
		if (d == null)
			return;
		// A gem takes precedence over the socket's open or closed state.
		if (d.toolVo != null)
		{
			dragImage = UICreate.create<DragImage>(gameObject);
			dragImage.name = "dragImage";
			dragImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			dragImage.inlayType = d.type;
			dragImage.cellType = 24;
			dragImage.Value = d.toolVo;
		}
		else if (d.type == 1 && d.isOpen)
		{
			addBtn = UICreate.createCustomInlayButton(gameObject, "addBtn", "add", "add", "", 0, 0, null, "mall");
			addBtn.setSize(35, 35);
		}
		else if (d.type == 1)
		{
			lockLabel = UICreate.createLabel(gameObject, d.openLvl.ToString(), 0, 0, 100, 30, 18);
			lockLabel.name = "lockLabel";
			lockLabel.pivot = UIWidget.Pivot.Center;
		}
	}

	// 最后三个为特殊孔:换特殊孔的底图
	public void ResetGrid(bool special)
	{
		if (grid != null)
			grid.spriteName = special ? "special_grid" : "single_grid";
	}

	public override void clean()
	{
		if (dragImage != null)
		{
			Destroy(dragImage.gameObject);
			dragImage = null;
		}
		if (addBtn != null)
		{
			addBtn.dispose();
			addBtn = null;
		}
		if (lockLabel != null)
		{
			Destroy(lockLabel.gameObject);
			lockLabel = null;
		}
	}
}
