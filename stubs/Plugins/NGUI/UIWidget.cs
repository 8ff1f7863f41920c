// Stand-in for NGUI's UIRect and UIWidget: the base of everything shown on the UI. A widget keeps what is set on
// it (depth, size, pivot, colour); nothing is drawn. Anchors hold their targets as data.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative, absolute;

		// With nothing measured, the offset is kept from the parent's origin.
		public void SetVertical(Transform parent, float localPos) { relative = 0f; absolute = localPos; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();

	// The nearest UIRect above this one in the hierarchy, as NGUI finds it.
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null) return r;
			}
			return null;
		}
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	int mWidth = 100, mHeight = 100;

	public Color color { get; set; } = Color.white;
	public int depth { get; set; }
	public Pivot pivot { get; set; } = Pivot.Center;
	public bool autoResizeBoxCollider;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = Mathf.Clamp01(value); color = c; }
	}

	public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
	public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public void SetDimensions(int w, int h)
	{
		// NGUI clamps to minWidth and minHeight (2 on a plain widget); here the floor is 0.
		mWidth = Mathf.Max(w, 0);
		mHeight = Mathf.Max(h, 0);
		if (autoResizeBoxCollider) ResizeCollider();
	}

	// The game's NGUI takes a third number here (VerticalTabbedPane); nothing is drawn, so only the size counts.
	public void SetDimensions(float w, float h, float z) { SetDimensions((int)w, (int)h); }
	public void SetDimensions(float w, float h) { SetDimensions((int)w, (int)h); }

	// Where the pivot sits inside the rectangle: x 0 left .. 1 right, y 0 bottom .. 1 top.
	internal Vector2 pivotOffset
	{
		get
		{
			int p = (int)pivot;
			return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
		}
	}

	// The rectangle's corners in the widget's own space: bottom-left, top-left, top-right, bottom-right.
	internal Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	// Snaps the widget to whole pixels; sprites and labels first take their natural size where they know it.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
	}

	internal void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector2 po = pivotOffset;
		box.center = new Vector3((0.5f - po.x) * mWidth, (0.5f - po.y) * mHeight, box.center.z);
		box.size = new Vector3(mWidth, mHeight, box.size.z);
	}
}
