/*
 * A progress bar with a left-pivoted track, a fill bar, two optional end pieces and a label. Every
 * setter stores its value and raises isChange, and Update redraws through changeSize at most once
 * per frame. Start creates the widgets and draws once. Sprite names come from Style, using
 * styleName with trackSkin and barSkin. Depth order from the bottom is track, bar, end pieces,
 * then label.
 */
using UnityEngine;

// 进度条: 底图与进度图取自 Style(trackSkin/barSkin), 中间显示文字
public class ProgressBar : MonoBehaviour
{
	private string _styleName = "ProgressBar";
	// 为 1 时显示两端的装饰图
	public int showLeftRight = 0;

	private UISprite track;
	private UISprite bar;
	private UILabel label;
	private UISprite left;
	private UISprite right;

	private int w = 100;
	private int h = 20;
	private long max = 100;
	private long value = 0;
	private string text = "";
	private int depth = 0;
	/// <summary>
	/// Starts true, so the first Update after Start still redraws once.
	/// </summary>
	private bool isChange = true;
	private Vector3 labelPosition = Vector3.zero;	//文字位置,不设时在中间

	// 底图(进度条的宽)
	public UISprite bg
	{
		// Null until Start has run.
		get { return track; }
	}

	void Start()
	{
		track = NGUITools.AddWidget<UISprite>(gameObject);
		track.name = "track";
		track.type = UISprite.Type.Sliced;
		track.pivot = UIWidget.Pivot.Left;

		bar = NGUITools.AddWidget<UISprite>(gameObject);
		bar.name = "bar";
		bar.type = UISprite.Type.Sliced;
		bar.pivot = UIWidget.Pivot.Left;

		left = UICreate.createUISprite(gameObject, "progressBar_left");
		right = UICreate.createUISprite(gameObject, "progressBar_right");

		label = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		label.name = "label";
		label.pivot = UIWidget.Pivot.Center;
		changeSize();
	}

	public string styleName
	{
		get { return _styleName; }
		set
		{
			_styleName = value;
			isChange = true;
		}
	}

	public void setSize(int w, int h)
	{
		this.w = w;
		this.h = h;
		isChange = true;
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public void setMax(long max)
	{
		this.max = max;
		isChange = true;
	}

	public void setValue(long value)
	{
		this.value = value;
		isChange = true;
	}

	public void setText(string text)
	{
		this.text = text;
		isChange = true;
	}

	public void setLabelPosition(Vector3 pos)
	{
		labelPosition = pos;
		isChange = true;
	}

	// 隐藏两端的装饰图
	public void hideLeftRight()
	{
		showLeftRight = 0;
		isChange = true;
	}

	public void setDepth(int d)
	{
		depth = d;
		isChange = true;
	}

	private void changeSize()
	{
		track.atlas = MyUISettings.atlas;
		track.spriteName = Style.getValue(_styleName, "trackSkin");
		track.SetDimensions(w, h);
		track.depth = depth;

		// Example: w 200, max 100 and value 30 give a 60-wide bar. A max of zero or less gives 0,
		// and values above max are capped at full width.
		float percent = max > 0 ? Mathf.Clamp01((float)value / max) : 0;
		bar.atlas = MyUISettings.atlas;
		bar.spriteName = Style.getValue(_styleName, "barSkin");
		bar.SetDimensions((int)(w * percent), h);
		bar.depth = depth + 1;
		// The fill is hidden when empty.
		bar.enabled = percent > 0;

		left.gameObject.SetActive(showLeftRight == 1);
		right.gameObject.SetActive(showLeftRight == 1);
		left.transform.localPosition = Vector3.zero;
		right.transform.localPosition = new Vector3(w, 0, 0);
		left.depth = right.depth = depth + 2;

		label.text = text;
		// A label position of exactly zero means centred at w / 2 across the left-pivoted track.
		label.transform.localPosition = labelPosition == Vector3.zero ? new Vector3(w / 2, 0, 0) : labelPosition;
		label.depth = depth + 3;
		isChange = false;
	}

	void Update()
	{
		// The track check skips redraws before Start has created the widgets.
		if (isChange && track != null)
			changeSize();
	}
}
