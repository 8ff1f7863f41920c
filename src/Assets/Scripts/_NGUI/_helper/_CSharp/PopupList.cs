/*
 * A drop-down picker. Start builds a background, a label, a click collider and a hidden list with
 * one clickable label per entry in itemsList. itemsList and SetSize must therefore be ready before
 * Start; the items are not rebuilt later. Clicking the box toggles the list, and clicking an item
 * sets Index, hides the list and calls OnItemSelect with this object. refresh writes the selected
 * text, the sizes and the depths.
 */
using System.Collections.Generic;
using UnityEngine;

// 下拉选择框: 点开列出 itemsList, 选中一项后 Index 为其序号并回调 OnItemSelect(本物体)
public class PopupList : MonoBehaviour
{
	public List<object> itemsList = new List<object>();
	public UIEventListener.VoidDelegate OnItemSelect;

	private UISprite bg;
	private UILabel label;
	private GameObject listGo;
	private int index = 0;
	private int w = 100;
	private int h = 30;
	private int depth = 0;

	void Start()
	{
		bg = UICreate.createUISprite(gameObject, Style.getValue("ComboBox", "inputSkin"));
		bg.name = "bg";
		bg.type = UISprite.Type.Sliced;
		label = UICreate.createLabel(gameObject, "", 0, 0, w, h, 20);
		label.name = "label";
		label.pivot = UIWidget.Pivot.Center;
		// The collider is sized from the widgets here, and refresh later sets it to w by h.
		NGUITools.AddWidgetCollider(gameObject);
		UIEventListener.Get(gameObject).onClick = onOpenClick;

		listGo = new GameObject("list");
		listGo.layer = gameObject.layer;
		listGo.transform.parent = gameObject.transform;
		listGo.transform.localScale = Vector3.one;
		listGo.transform.localPosition = Vector3.zero;
		UISprite listBg = UICreate.createUISprite(listGo, Style.getValue("ComboBox", "listSkin"));
		listBg.name = "listBg";
		listBg.type = UISprite.Type.Sliced;
		listBg.pivot = UIWidget.Pivot.Top;
		listBg.transform.localPosition = new Vector3(0, -h / 2, 0);
		// Example: with h 30 and 3 items, the background's top is at -15 and it runs down 90.
		listBg.SetDimensions(w, h * itemsList.Count);
		for (int i = 0; i < itemsList.Count; i++)
		{
			// Item i is centred at -h times (i + 1), so with h 30 the items sit at -30, -60 and
			// -90, inside the background.
			UILabel item = UICreate.createLabel(listGo, itemsList[i].ToString(), 0, -h * (i + 1), w, h, 20);
			// onItemClick reads the index back from this name.
			item.name = "item" + i;
			item.pivot = UIWidget.Pivot.Center;
			BoxCollider box = item.gameObject.AddComponent<BoxCollider>();
			box.size = new Vector3(w, h, 0);
			UIEventListener.Get(item.gameObject).onClick = onItemClick;
		}
		listGo.SetActive(false);
		refresh();
	}

	private void onOpenClick(GameObject go)
	{
		listGo.SetActive(!listGo.activeSelf);
	}

	private void onItemClick(GameObject go)
	{
		listGo.SetActive(false);
		// Strips the four-letter "item" prefix: item12 gives 12.
		Index = int.Parse(go.name.Substring(4));
		if (OnItemSelect != null)
			OnItemSelect(gameObject);
	}

	public int Index
	{
		get { return index; }
		set
		{
			index = value;
			// Before Start the label is null, so the index is only stored; Start's refresh applies
			// it.
			if (label != null)
				refresh();
		}
	}

	private void refresh()
	{
		// An index out of range shows empty text.
		label.text = index >= 0 && index < itemsList.Count ? itemsList[index].ToString() : "";
		bg.SetDimensions(w, h);
		bg.depth = depth;
		label.depth = depth + 1;
		GetComponent<BoxCollider>().size = new Vector3(w, h, 0);
		// Passing true includes the hidden list's widgets, putting all of them at depth plus 3.
		foreach (UIWidget wd in listGo.GetComponentsInChildren<UIWidget>(true))
			wd.depth = depth + 3;
	}

	/// <summary>
	/// 选中的一项;赋值时选中与之相同的一项
	/// </summary>
	public object Value
	{
		get { return index >= 0 && index < itemsList.Count ? itemsList[index] : null; }
		// Matching is by ToString; no match gives -1, which then shows empty text and makes Value
		// return null.
		set { Index = itemsList.FindIndex(o => o.ToString() == value.ToString()); }
	}

	public void SetDepth(int d)
	{
		depth = d;
		if (label != null)
			refresh();
	}

	public void SetSize(int w, int h)
	{
		this.w = w;
		// Only stored here; the values take effect when Start builds the control or refresh runs.
		this.h = h;
	}

	public void SetLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}
}
