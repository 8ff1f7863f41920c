// Stand-in for NGUI's UIGrid and UIAnchor. The grid places its active children in cells of cellWidth x cellHeight,
// row by row (or column by column), maxPerLine to a line, when it starts and whenever repositionNow is set.
// The anchor keeps its settings; with no screen to follow it has nothing to move.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		var cells = new List<Transform>();
		foreach (Transform child in transform) if (child.gameObject.activeSelf) cells.Add(child);
		int lastCol = 0, lastRow = 0;
		for (int i = 0; i < cells.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i, across = maxPerLine > 0 ? i / maxPerLine : 0;
			int col = arrangement == Arrangement.Horizontal ? along : across;
			int row = arrangement == Arrangement.Horizontal ? across : along;
			lastCol = Mathf.Max(lastCol, col);
			lastRow = Mathf.Max(lastRow, row);
			cells[i].localPosition = new Vector3(col * cellWidth, -row * cellHeight, cells[i].localPosition.z);
		}
		// Other pivots put the pivot point of the block of cells (spanning first to last cell centre) at the origin.
		int p = (int)pivot;
		float dx = (p % 3) * 0.5f * lastCol * cellWidth, dy = (p / 3) * 0.5f * lastRow * cellHeight;
		foreach (Transform t in cells) t.localPosition += new Vector3(-dx, dy, 0f);
	}
}

public class UIAnchor : MonoBehaviour
{
	public bool runOnlyOnce = true;

	void Update() { if (runOnlyOnce) enabled = false; }
}
