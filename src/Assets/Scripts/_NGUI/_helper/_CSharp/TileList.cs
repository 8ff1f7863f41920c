/*
 * Keeps items and cellList in step, with one cell per item. Each cell is built by adding the
 * component type chosen with setCell to a new child object, and getPosition places it on a grid of
 * cellWidth by cellHeight. With delay 0 all missing cells are built at once; with delay above 0,
 * Update builds one every delay frames. reposition re-places every cell and then calls
 * onReposition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	// 网格列表: 每条数据一个 ListCell, 按行(或按列)排布
	public class TileList : BaseTileList<ListCell>
	{
		public List<ListCell> cellList = new List<ListCell>();
		public List<object> items = new List<object>();

		public float cellWidth = 100f;
		public float cellHeight = 100f;
		// 每行(竖排时每列)的单元数
		public int maxPerLine = 1;
		public int arrangement = DragList.Horizontal;
		// 逐个建单元时每个之间隔几帧, 0 为一次建完
		public int delay = 0;
		public Vector2 colliderOffset = Vector2.zero;

		public VoidCallback onReposition;
		public VoidCallback onStart;

		private Type cellType = typeof(ListCell);
		private int frameCount = 0;

		// 开始时告知列表已建好, 再排一次(排好后回调 onReposition)
		void Start()
		{
			if (onStart != null)
				onStart();
			reposition();
		}

		public void setCell<T>() where T : ListCell
		{
			cellType = typeof(T);
		}

		public void setLocation(float x, float y)
		{
			gameObject.transform.localPosition = new Vector3(x, y, 0);
		}

		/// <summary>
		/// Existing cells are reused. Surplus cells are cleaned and destroyed from the end, the
		/// rest take the new items by index, and createCells adds any that are missing. A null list
		/// empties the list, and the selection is cleared either way.
		/// </summary>
		public void setListData(IList list)
		{
			items = new List<object>();
			if (list != null)
				foreach (object o in list)
					items.Add(o);
			selectedCells.Clear();
			while (cellList.Count > items.Count)
			{
				ListCell cell = cellList[cellList.Count - 1];
				cellList.RemoveAt(cellList.Count - 1);
				cell.clean();
				Destroy(cell.gameObject);
			}
			for (int i = 0; i < cellList.Count; i++)
				cellList[i].setValue(items[i]);
			createCells();
		}

		public void addListData(List<object> list)
		{
			// list must not be null, because List.AddRange throws on null.
			items.AddRange(list);
			createCells();
		}

		private void createCells()
		{
			if (delay > 0)
				return;
			while (cellList.Count < items.Count)
				createCell(cellList.Count);
			reposition();
		}

		private void createCell(int i)
		{
			GameObject go = new GameObject("item" + i);
			go.layer = gameObject.layer;
			go.transform.parent = gameObject.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = getPosition(i);
			ListCell cell = go.AddComponent(cellType) as ListCell;
			cell.cellSeqIndex = i;
			cell.width = (int)cellWidth;
			cell.height = (int)cellHeight;
			if (cell is DragListCell)
				(cell as DragListCell).colliderOffset = colliderOffset;
			cellList.Add(cell);
			cell.setValue(items[i]);
			// Only the MULTI rule gives a cell a collider and a click handler; other rules add
			// neither here.
			if (selectedRule == RuleType.MULTI)
			{
				BoxCollider box = go.AddComponent<BoxCollider>();
				box.center = new Vector3(cellWidth / 2, -cellHeight / 2, 0);
				box.size = new Vector3(cellWidth, cellHeight, 0);
				UIEventListener.Get(go).onClick += onCellSelect;
			}
		}

		// 多选: 点单元切换选中, 最多选 maxSelectCount 个
		private void onCellSelect(GameObject go)
		{
			ListCell cell = go.GetComponent<ListCell>();
			// Remove returns true for a cell that is already selected, so each click toggles it.
			// Once maxSelectCount cells are picked, clicks on unselected cells are ignored.
			if (selectedCells.Remove(cell))
				cell.selected(false);
			else if (selectedCells.Count < maxSelectCount)
			{
				selectedCells.Add(cell);
				cell.selected(true);
			}
		}

		public Vector3 getPosition(int i)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int col = maxPerLine > 0 ? i % maxPerLine : i;
			if (arrangement == DragList.Horizontal)
				return new Vector3(col * cellWidth, -line * cellHeight, 0);
			return new Vector3(line * cellWidth, -col * cellHeight, 0);
		}

		public void reposition()
		{
			for (int i = 0; i < cellList.Count; i++)
				cellList[i].transform.localPosition = getPosition(i);
			if (onReposition != null)
				onReposition();
		}

		void Update()
		{
			if (delay <= 0 || cellList.Count >= items.Count)
				return;
			// With delay 3, a cell is made on every third frame, and reposition runs only after
			// the last one.
			if (++frameCount < delay)
				return;
			frameCount = 0;
			createCell(cellList.Count);
			if (cellList.Count == items.Count)
				reposition();
		}

		public void clean()
		{
			foreach (ListCell cell in cellList)
			{
				cell.clean();
				Destroy(cell.gameObject);
			}
			cellList.Clear();
			items.Clear();
		}
	}
}
