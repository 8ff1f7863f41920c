/*
 * Draggable gem image. While dragged it moves to InlayWindow.dragParent and follows each delta. On
 * release it passes itself, under the key "self", to InlayWindow.instance.DragImageEnd. Both steps
 * are ignored when can_click is false.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 可拖动的宝石图:inlayType 1 在装备孔里 2 在宝石列表里;拖动时挂到镶嵌窗口上,放下时交给镶嵌窗口处理
/// </summary>
public class DragImage : ToolImage
{
	public int inlayType;

	void OnDrag(Vector2 delta)
	{
		if (!can_click)
			return;
		// The image is reparented only once, on the first drag step that finds it outside
		// dragParent.
		if (InlayWindow.dragParent != null && transform.parent != InlayWindow.dragParent)
			transform.parent = InlayWindow.dragParent;
		transform.localPosition += new Vector3(delta.x, delta.y, 0);
	}

	void OnDragEnd()
	{
		if (!can_click || InlayWindow.instance == null)
			return;
		Hashtable hashtable = new Hashtable();
		hashtable["self"] = this;
		InlayWindow.instance.DragImageEnd(hashtable);
	}
}
