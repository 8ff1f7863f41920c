// Stand-in for NGUI's NGUITools and NGUIMath: making children and widgets, depth, colliders sized to the widgets,
// and widget bounds as plain math over each widget's width, height, pivot and transform.
using UnityEngine;

public static class NGUITools
{
	// A new child object at the parent's origin, on the parent's layer.
	public static GameObject AddChild(GameObject parent)
	{
		var go = new GameObject();
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	// A new widget child drawn above everything already under the parent.
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		T widget = AddChild<T>(go);
		widget.depth = depth;
		return widget;
	}

	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	// A box collider on the object covering the widgets on it and below it.
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		if (go == null) return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		Vector3 min, max;
		NGUIMath.WidgetBounds(go.transform, go.transform, out min, out max);
		box.center = (min + max) * 0.5f;
		box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
		return box;
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	// Widgets here find their parents when asked, so there is nothing cached to refresh.
	public static void MarkParentAsChanged(GameObject go) { }

	// An int from min to max, both included.
	public static int RandomRange(int min, int max) { return min == max ? min : Random.Range(min, max + 1); }
}

public static class NGUIMath
{
	public static Bounds CalculateRelativeWidgetBounds(Transform t)
	{
		Vector3 min, max;
		WidgetBounds(t, t, out min, out max);
		return new Bounds((min + max) * 0.5f, max - min);
	}

	// The box around the active widgets under content, in the space of relativeTo; zero when there are none.
	internal static bool WidgetBounds(Transform relativeTo, Transform content, out Vector3 min, out Vector3 max)
	{
		min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		max = -min;
		bool any = false;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			foreach (Vector3 corner in w.localCorners)
			{
				Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
			any = true;
		}
		if (!any) min = max = Vector3.zero;
		return any;
	}
}
