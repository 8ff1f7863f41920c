/*
 * Builds a draggable single-select list: Awake adds a UIPanel, a child "dragPanel" with a
 * BoxCollider as the drag area, and a TileList built on it. Cells report clicks through select,
 * which records the cell's index and updates every cell's highlight. It then calls selectChange,
 * when set, with the clicked cell's GameObject.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 可拖动的副本单选列表：点一个单元选中它并回调 selectChange
	/// </summary>
	public class FuBenListDrag : MonoBehaviour
	{
		public string groupName;
		public UIEventListener.VoidDelegate selectChange;
		public ArrayList listData = new ArrayList();
		public GameObject dragPanel;	//拖动区（带碰撞框）
		public GameObject radioObj;		//单选按钮组

		private UIPanel panel;
		private TileList list;
		private int selectedIndex = -1;

		void Awake()
		{
			// The depth property reads and writes this panel, so it throws if used before Awake.
			panel = gameObject.AddComponent<UIPanel>();
			dragPanel = UICreate.createGameObject(gameObject);
			dragPanel.name = "dragPanel";
			dragPanel.AddComponent<BoxCollider>();
			list = UICreate.createTileList(dragPanel);
			// Awake replaces whatever dragPanel and radioObj held before.
			radioObj = list.gameObject;
		}

		public int depth
		{
			get { return panel.depth; }
			set { panel.depth = value; }
		}

		public void setCell<T>() where T : ListCell
		{
			list.setCell<T>();
		}

		public void setLocation(float x, float y, float z = 0)
		{
			transform.localPosition = new Vector3(x, y, z);
		}

		public void setSize(int w, int h)
		{
			list.cellWidth = w;
			BoxCollider box = dragPanel.GetComponent<BoxCollider>();
			box.size = new Vector3(w, h, 0);
			// Integer halves: w=270, h=400 gives center (135, -200), so the box extends right and
			// down from the origin.
			box.center = new Vector3(w / 2, -h / 2, 0);
		}

		public void setListData(ArrayList data)
		{
			listData = data;
			// Only the index is reset; cell highlights are not touched here.
			selectedIndex = -1;
			list.setListData(data);
		}

		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				selectedIndex = value;
				// No cell matches -1 or an out-of-range value, so those values deselect every
				// cell.
				for (int i = 0; i < list.cellList.Count; i++)
					list.cellList[i].selected(i == value);
			}
		}

		public object getSelectedValue()
		{
			return selectedIndex >= 0 && selectedIndex < listData.Count ? listData[selectedIndex] : null;
		}

		// 单元被点中
		public void select(ListCell cell)
		{
			// IndexOf gives -1 for a cell not in cellList, which deselects all cells while
			// selectChange still fires.
			SelectedIndex = list.cellList.IndexOf(cell);
			if (selectChange != null)
				selectChange(cell.gameObject);
		}
	}
}
