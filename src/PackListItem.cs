/*
 * Builds one page of the pack. Each page takes its number from a shared counter when its children
 * are created. Only page 0 builds its 20 cells at once; the other pages build theirs through
 * initThisPage when needed. Each slot gets a background and an item cell at the same spot.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

// 背包的一页: 5 列 4 行的格子(底图 bg+序号, 物品 cell+序号), 第一页建好即建格子, 其余页用到时 initThisPage
public class PackListItem : DragListCell
{
	public const int COLS = 5;
	public const int ROWS = 4;

	public List<PackImage> celllist = new List<PackImage>();
	public List<PackCellImage> bgarr = new List<PackCellImage>();

	private int page;

	protected override void createChildren()
	{
		base.createChildren();
		// The post-increment hands out 0, 1, 2 in creation order. Slot i of page 2 is then named
		// with 40 + i.
		page = PackUtil.getInstance().packListIndex++;
		if (page == 0)
			initThisPage();
		AppFacade.getInstance().SendNotification("packListItemInitFinish");
	}

	public bool isInit()
	{
		return celllist.Count > 0;
	}

	public void initThisPage()
	{
		if (isInit())
			return;
		for (int i = 0; i < COLS * ROWS; i++)
		{
			int n = page * COLS * ROWS + i;
			Vector3 pos = new Vector3(-125 + (i % COLS) * 88, -15 - (i / COLS) * 87, 0);

			PackCellImage bg = UICreate.create<PackCellImage>(gameObject, pos.x, pos.y);
			bg.name = "bg" + n;
			bg.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			bgarr.Add(bg);

			PackImage cell = UICreate.create<PackImage>(gameObject, pos.x, pos.y, -1);
			cell.name = "cell" + n;
			cell.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			cell.setPackImageDepth(2);
			celllist.Add(cell);
		}
	}

	public override void clean()
	{
		foreach (PackImage cell in celllist)
			cell.Clean();
		foreach (PackCellImage bg in bgarr)
			bg.Clean();
		// Emptying the lists makes isInit false again, so initThisPage would rebuild the cells.
		celllist.Clear();
		bgarr.Clear();
	}
}
