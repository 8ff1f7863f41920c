// Stand-in for NGUI's UIPanel and UIDrawCall: a panel keeps its depth, alpha, render queue and clip region as data.
// The clip region is the rectangle (centre x, y, size z, w) in the panel's own space, shifted by clipOffset as
// the panel is dragged or sprung.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt }

	float mAlpha = 1f;

	public int depth { get; set; }
	// Rebuilds draw calls in NGUI; nothing is drawn here.
	public void Refresh() { }
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public bool widgetsAreStatic;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;
	public Vector2 clipSoftness;

	// The clip rectangle as it stands now (base region moved by the offset).
	public Vector4 clipRange
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
		set { baseClipRegion = new Vector4(value.x - clipOffset.x, value.y - clipOffset.y, value.z, value.w); }
	}
}

public static class UIDrawCall
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}
