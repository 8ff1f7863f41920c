// Stand-in for NGUI's dragged panels: UIScrollView, UIDraggablePanel, UIDragPanelContents, UIDragScrollView,
// UIDragObject, UICenterOnChild and SpringPanel. Dragging moves the panel's object and shifts its clip region the
// other way, so the window stays put and the content slides under it; on release the content is kept within the
// window. All of it is plain arithmetic on transforms and clip regions; the drags come as OnPress/OnDrag messages.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public delegate void OnDragFinished();
	public delegate void OnDragStart();

	public Movement movement = Movement.Horizontal;
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool disableDragIfFits;
	public bool restrictWithinPanel = true;	// false: released where dragged, not pulled back inside the bounds
	public OnDragFinished onDragFinished;
	public OnDragStart onDragStart;

	UIPanel mPanel;
	bool pressed;

	internal UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

	// A scroll view lives on a panel: one is added if the object has none.
	void Awake() { if (GetComponent<UIPanel>() == null) gameObject.AddComponent<UIPanel>(); }

	Vector3 Axes
	{
		get
		{
			switch (movement)
			{
				case Movement.Horizontal: return new Vector3(1f, 0f, 0f);
				case Movement.Vertical: return new Vector3(0f, 1f, 0f);
				case Movement.Unrestricted: return new Vector3(1f, 1f, 0f);
				default: return scale;
			}
		}
	}

	// True when the content is larger than the clip window along a direction the view moves in.
	internal bool shouldMove
	{
		get
		{
			if (panel == null || panel.clipping == UIDrawCall.Clipping.None) return true;
			Vector3 min, max;
			NGUIMath.WidgetBounds(transform, transform, out min, out max);
			Vector4 clip = panel.clipRange;
			Vector3 axes = Axes;
			return (axes.x != 0f && max.x - min.x > clip.z) || (axes.y != 0f && max.y - min.y > clip.w);
		}
	}

	internal void Press(bool isPressed)
	{
		if (!enabled) return;
		if (isPressed)
		{
			if (disableDragIfFits && !shouldMove) return;
			pressed = true;
			SpringPanel spring = GetComponent<SpringPanel>();
			if (spring != null) spring.enabled = false;
			if (onDragStart != null) onDragStart();
			return;
		}
		if (!pressed) return;
		pressed = false;
		// No momentum carries on after release, unlike NGUI. dragEffect only picks an instant move
		// (None) over a spring back.
		if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
		if (onDragFinished != null) onDragFinished();
	}

	internal void Drag(Vector2 delta)
	{
		if (!pressed || !enabled) return;
		// NGUI projects the touch onto the panel's plane; here the pixel delta is added as a local
		// offset.
		MoveRelative(Vector3.Scale(new Vector3(delta.x, delta.y, 0f), Axes));
	}

	// Moves the content by a panel-space offset while the clip window stays where it is.
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
	}

	// Brings the content back inside the clip window (content smaller than the window goes to its top-left edge).
	public bool RestrictWithinBounds(bool instant)
	{
		if (panel == null || panel.clipping == UIDrawCall.Clipping.None) return false;
		Vector3 min, max;
		if (!NGUIMath.WidgetBounds(transform, transform, out min, out max)) return false;
		Vector4 clip = panel.clipRange;
		Vector3 axes = Axes;
		float left = clip.x - clip.z * 0.5f, right = clip.x + clip.z * 0.5f;
		float bottom = clip.y - clip.w * 0.5f, top = clip.y + clip.w * 0.5f;
		var offset = new Vector3(
			axes.x == 0f ? 0f : max.x - min.x <= clip.z || min.x > left ? left - min.x : max.x < right ? right - max.x : 0f,
			axes.y == 0f ? 0f : max.y - min.y <= clip.w || max.y < top ? top - max.y : min.y > bottom ? bottom - min.y : 0f, 0f);
		if (offset.sqrMagnitude < 0.0001f) return false;
		if (instant) MoveRelative(offset);
		else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
		return true;
	}
}

public class UIDraggablePanel : UIScrollView
{
	public UIDraggablePanel() { movement = Movement.Custom; }
}

// Passes the drags on an item to the draggable panel it belongs to (the one set, or the nearest above it).
public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	UIDraggablePanel Panel { get { if (draggablePanel == null) draggablePanel = GetComponentInParent<UIDraggablePanel>(); return draggablePanel; } }

	void OnPress(bool isPressed) { if (Panel != null) Panel.Press(isPressed); }
	void OnDrag(Vector2 delta) { if (Panel != null) Panel.Drag(delta); }
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	UIScrollView View { get { if (scrollView == null) scrollView = GetComponentInParent<UIScrollView>(); return scrollView; } }

	void OnPress(bool isPressed) { if (View != null) View.Press(isPressed); }
	void OnDrag(Vector2 delta) { if (View != null) View.Drag(delta); }
}

// Moves a target (a window) by the drags on this object.
public class UIDragObject : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public Transform target;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;

	/// <summary>
	/// The delta moves the target as it comes. dragEffect is not applied, unlike NGUI's momentum
	/// and spring.
	/// </summary>
	void OnDrag(Vector2 delta) { if (target != null) target.localPosition += new Vector3(delta.x, delta.y, 0f); }
}

// When a drag of the scroll view above ends, springs the view so the child nearest the window's centre sits there.
public class UICenterOnChild : MonoBehaviour
{
	UIScrollView view;

	void Start()
	{
		view = GetComponentInParent<UIScrollView>();
		if (view != null) view.onDragFinished += Recenter;
	}

	void Recenter()
	{
		UIPanel panel = view.panel;
		if (panel == null || !this) return;
		Vector4 clip = panel.clipRange;
		var centre = new Vector3(clip.x, clip.y, 0f);
		Transform best = null;
		float bestDistance = float.MaxValue;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			Vector3 p = panel.transform.InverseTransformPoint(child.position);
			float d = (new Vector3(p.x, p.y, 0f) - centre).sqrMagnitude;
			if (d < bestDistance) { bestDistance = d; best = child; }
		}
		if (best == null) return;
		Vector3 at = panel.transform.InverseTransformPoint(best.position);
		Vector3 offset = Vector3.Scale(centre - new Vector3(at.x, at.y, 0f), panel.transform.localScale);
		SpringPanel.Begin(panel.gameObject, panel.transform.localPosition + offset, 8f);
	}
}

// Springs a panel's object to a target position a little more each frame, shifting its clip region to match.
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	public OnFinished onFinished;

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Pow(2.718282f, -strength * Time.deltaTime));
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset -= new Vector2(after.x - before.x, after.y - before.y);
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
