/*
 * Builds, at Start, a child "content" object: a soft-clipped UIPanel of w by h whose rectangle
 * runs right and down from the local origin, with a vertical drag panel and a collider over the
 * same area, plus a scrollbar sibling. Settings made before Start (dragable, depth, bar visibility
 * and bar position) are held in private fields and applied when the children are built. After
 * that, the same setters change the built components directly, and the null checks on content,
 * dragPanel and bar tell the two cases apart. onComplete fires once the children exist.
 */
using UnityEngine;

// 可拖动的裁剪容器: 子物体放在 content 里, 左上角为原点
public class ScrollContainer : MonoBehaviour
{
	public UIPanel content;
	public UIDraggablePanel dragPanel;
	public UIDragPanelContents dragContent;
	public SpringPanel spritepanel;
	public UIEventListener.VoidDelegate onComplete;

	public int w = 100;
	public int h = 100;

	private GameObject bar;
	private bool barVisible = false;
	private Vector3 barLocation = Vector3.zero;
	private bool _dragable = false;
	private int _depth = 0;

	void Start()
	{
		createChildren();
		if (onComplete != null)
			onComplete(gameObject);
	}

	protected void createChildren()
	{
		gameObject.transform.localScale = Vector3.one;

		GameObject go = new GameObject("content");
		go.layer = gameObject.layer;
		go.transform.parent = gameObject.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		content = go.AddComponent<UIPanel>();
		content.clipping = UIDrawCall.Clipping.SoftClip;
		// The centre is half the size, shifted down: w=100, h=60 gives centre (50,-30), so the
		// clip spans x 0..100 and y 0..-60. w and h are ints here, so w=101 gives a centre of 50.
		content.baseClipRegion = new Vector4(w / 2, -h / 2, w, h);
		content.depth = _depth;

		dragPanel = go.AddComponent<UIDraggablePanel>();
		// An X scale of 0 allows dragging on the vertical axis only.
		dragPanel.scale = new Vector3(0, 1, 0);
		dragPanel.disableDragIfFits = true;
		dragPanel.enabled = _dragable;

		// The collider covers the clip area, so a drag anywhere inside it reaches
		// UIDragPanelContents.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(w / 2, -h / 2, 0);
		box.size = new Vector3(w, h, 0);

		dragContent = go.AddComponent<UIDragPanelContents>();
		dragContent.draggablePanel = dragPanel;
		dragContent.enabled = _dragable;

		spritepanel = go.AddComponent<SpringPanel>();
		spritepanel.enabled = false;

		bar = new GameObject("scrollbar");
		bar.AddComponent<UIScrollBar>();
		bar.layer = gameObject.layer;
		// The scrollbar is parented to the container, not to content, so it is neither clipped nor
		// moved with the content.
		bar.transform.parent = gameObject.transform;
		bar.transform.localScale = Vector3.one;
		UISprite track = UICreate.createUISprite(bar, "sliderBg");
		track.SetDimensions(10, h);
		UISprite thumb = UICreate.createUISprite(bar, "sliderThumb");
		thumb.depth = 1;
		bar.transform.localPosition = barLocation;
		bar.SetActive(barVisible);
	}

	public bool dragable
	{
		get { return _dragable; }
		set
		{
			_dragable = value;
			if (dragPanel != null)
			{
				dragPanel.enabled = value;
				dragContent.enabled = value;
			}
		}
	}

	public int depth
	{
		get { return _depth; }
		set { setDepth(value); }
	}

	public void setDepth(int d)
	{
		_depth = d;
		if (content != null)
			content.depth = d;
	}

	public void setSize(float w, float h)
	{
		this.w = (int)w;
		this.h = (int)h;
		if (content != null)
		{
			content.baseClipRegion = new Vector4(w / 2, -h / 2, w, h);
			BoxCollider box = content.GetComponent<BoxCollider>();
			box.center = new Vector3(w / 2, -h / 2, 0);
			box.size = new Vector3(w, h, 0);
		}
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public void showBar(bool show)
	{
		barVisible = show;
		if (bar != null)
			bar.SetActive(show);
	}

	public void setBarLocation(Vector3 pos)
	{
		barLocation = pos;
		if (bar != null)
			bar.transform.localPosition = pos;
	}
}
