/*
 * One page of the fifty-chest opening results: ten item images in two rows of five, filled from a
 * list of ToolVO.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 五十连开宝箱结果的一页:十件物品,两行五个
/// </summary>
public class ChestListItem : DragListCell
{
	private List<ToolImage> images = new List<ToolImage>();

	protected override void createChildren()
	{
		base.createChildren();
		for (int i = 0; i < 10; i++)
		{
			ToolImage image = UICreate.create<ToolImage>(gameObject);
			// Names are item00 to item09 through the "D2" format.
			image.name = "item" + i.ToString("D2");
			image.cellType = 12;
			image.showItemCount = false;
			image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			// Columns step by 95 from x = -162 and rows by 95 from y = -15; for i = 7, i % 5 = 2
			// gives x = 28 and i / 5 = 1 gives y = -110.
			image.setLocation(-162 + i % 5 * 95, -15 - i / 5 * 95);
			images.Add(image);
		}
	}

	protected override void setData(object v)
	{
		base.setData(v);
		List<ToolVO> list = v as List<ToolVO>;
		for (int i = 0; i < images.Count; i++)
			images[i].Value = list != null && i < list.Count ? list[i] : null;
	}

	public override void clean()
	{
		foreach (ToolImage image in images)
			image.Clean();
		// After clearing, later setData calls have no images to fill.
		images.Clear();
	}
}
