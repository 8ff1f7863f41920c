/*
 * A TileList subclass. After every reposition, each cell without a BoxCollider gets one covering
 * its cell rectangle, plus a click hook. A click reports the cell's index in cellList together
 * with the cell.
 */
using AssemblyCSharp;
using UnityEngine;

// 单列列表: 每行一个单元的 TileList
public class List : TileList
{
	public delegate void SelectionChange(int index, Component cell);
	// 点中一行时回调
	public SelectionChange onSelectionChange;

	void Awake()
	{
		onReposition += hookCells;
	}

	// 每行可点
	private void hookCells()
	{
		foreach (ListCell cell in cellList)
		{
			// Cells that already have a collider are skipped, so repeated repositions add no
			// duplicate colliders or handlers.
			if (cell.GetComponent<BoxCollider>() != null)
				continue;
			BoxCollider box = cell.gameObject.AddComponent<BoxCollider>();
			// The cell's origin is its top-left corner, so the box extends right and down.
			// Example: 200 by 40 gives a centre of (100, -20).
			box.center = new Vector3(cellWidth / 2, -cellHeight / 2, 0);
			box.size = new Vector3(cellWidth, cellHeight, 0);
			UIEventListener.Get(cell.gameObject).onClick += onCellClick;
		}
	}

	private void onCellClick(GameObject go)
	{
		if (onSelectionChange != null)
			onSelectionChange(cellList.IndexOf(go.GetComponent<ListCell>()), go.GetComponent<ListCell>());
	}
}
