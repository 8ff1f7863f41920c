/*
 * Generic skinned button. Most setters only record a value and set isChange, and Update applies
 * pending values through changeSize once Start has created the children. The skin is read from
 * Style under styleName in priority order: disabled, selected, then normal. Every click, real or
 * repeated, passes through onBtnClick, which ignores clicks while disabled. With
 * isCanContinueClick, holding the button repeats the click after 0.5 s and then every 0.2 s.
 */
using UnityEngine;
using AssemblyCSharp;

// 通用按钮: 背景图(皮肤取自 Style) + 文字, 点击回调 onClick
public class Button : NewBieButton
{
	private string _styleName = "Button";
	/// <summary>
	/// The atlas is read from MyUISettings when the component is constructed.
	/// </summary>
	public UIAtlas atlas = MyUISettings.atlas;

	protected UISlicedSprite bg;
	public UILabel label;
	protected BoxCollider collider;
	private UISprite tipsSprite;

	public UIEventListener.VoidDelegate onClick;
	public bool isClickSound = true;
	public bool isCanContinueClick = false;	// 按住不放时连续触发 onClick
	/// <summary>
	/// A value of -1 means no repeat is scheduled.
	/// </summary>
	private float nextClickTime = -1;

	private string text = "";
	private int w = 125;
	private int h = 54;
	private int fontSize = 22;
	private Color _labelColor = new Color32(255, 253, 234, 255);
	private UILabel.Effect effect = UILabel.Effect.Outline;
	private Color effectColor = new Color32(15, 67, 94, 255);
	private int _spaceX = 4;
	private float labelZ = -0.1f;
	private float colliderZ;
	private int _depth = 0;
	private bool _enable = true;
	private bool _selected = false;
	private bool isGray = false;
	private bool isChange = true;

	void Start()
	{
		createChildren();
	}

	protected void createChildren()
	{
		gameObject.transform.localScale = Vector3.one;

		bg = NGUITools.AddWidget<UISlicedSprite>(gameObject);
		bg.name = "Background";
		bg.transform.localPosition = Vector3.zero;

		label = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		label.name = "label";
		label.pivot = UIWidget.Pivot.Center;

		collider = NGUITools.AddWidgetCollider(gameObject);
		// Uses += so listeners added elsewhere are kept.
		UIEventListener.Get(gameObject).onClick += onBtnClick;
		UIEventListener.Get(gameObject).onPress += onBtnPress;

		ImageButtonTest imageButton = gameObject.AddComponent<ImageButtonTest>();
		imageButton.target = bg;

		// Applies the stored state straight away so the first frame already shows the right skin
		// and size.
		changeSize();
	}

	private void onBtnClick(GameObject go)
	{
		if (!_enable)
			return;
		if (isClickSound)
			AudioUtil.playClickBtnSound();
		if (onClick != null)
			onClick(go);
	}

	private void onBtnPress(GameObject go, bool pressed)
	{
		// Example: a press at 10.0 schedules the first repeat at 10.5. Releasing the button resets
		// the value to -1.
		nextClickTime = pressed && isCanContinueClick ? Time.realtimeSinceStartup + 0.5f : -1;
	}

	// 停止按住时的连续触发(如弹出了确认框)
	public void StopContinueClick()
	{
		nextClickTime = -1;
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

	public bool enable
	{
		get { return _enable; }
		set
		{
			_enable = value;
			isChange = true;
		}
	}

	public bool Selected
	{
		get { return _selected; }
		set
		{
			_selected = value;
			isChange = true;
		}
	}

	public int FontSize
	{
		get { return fontSize; }
		set
		{
			fontSize = value;
			isChange = true;
		}
	}

	public void setFontSize(Vector3 fSize)
	{
		// Only the y component of the vector becomes the font size.
		FontSize = (int)fSize.y;
	}

	public Color labelColor
	{
		get { return _labelColor; }
		set
		{
			_labelColor = value;
			isChange = true;
		}
	}

	public int spaceX
	{
		get { return _spaceX; }
		set
		{
			_spaceX = value;
			isChange = true;
		}
	}

	public void effectStyle(UILabel.Effect effect, Color color)
	{
		this.effect = effect;
		effectColor = color;
		isChange = true;
	}

	public void updateLabelZ(float z)
	{
		labelZ = z;
		isChange = true;
	}

	/// <summary>
	/// Width and height go through setSize so the pending-change flag is set.
	/// </summary>
	public override int width
	{
		get { return w; }
		set { setSize(value, h); }
	}

	public override int height
	{
		get { return h; }
		set { setSize(w, value); }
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

	// 碰撞框的z (挡在同位置的其他碰撞框前面)
	public void setColloderZ(float z)
	{
		colliderZ = z;
		isChange = true;
	}

	public void setText(string txt)
	{
		text = txt;
		isChange = true;
	}

	public string getText()
	{
		return text;
	}

	public void setDepth(int d)
	{
		_depth = d;
		isChange = true;
	}

	// 恢复为常态皮肤
	public void setNormalState()
	{
		_selected = false;
		isChange = true;
	}

	// 背景图(置灰时不是白色)
	public UISlicedSprite GetBackground()
	{
		return bg;
	}

	public void setColliderSize(int w, int h)
	{
		// Applied directly, but the next changeSize sets the collider back to w by h.
		collider.size = new Vector3(w, h, 0);
	}

	public void SetBtnGray(bool gray)
	{
		isGray = gray;
		isChange = true;
	}

	// 右上角的提示红点
	public void ShowTips(bool show)
	{
		if (show && tipsSprite == null)
		{
			// Positioned from the size at creation and not moved by a later setSize. Example:
			// 125x54 puts it at (47,17).
			tipsSprite = UICreate.createUISprite(gameObject, "tipsIcon", w / 2 - 15, h / 2 - 10);
			tipsSprite.name = "tipsSprite";
			tipsSprite.depth = _depth + 2;
			tipsSprite.SetDimensions(15, 15);
		}
		else if (!show && tipsSprite != null)
		{
			Destroy(tipsSprite.gameObject);
			tipsSprite = null;
		}
	}

	private string skin()
	{
		// The disabled state wins over the selected state.
		if (!_enable)
			return Style.getValue(_styleName, "disabledSkin");
		if (_selected)
			return Style.getValue(_styleName, "selectedUpSkin");
		return Style.getValue(_styleName, "upSkin");
	}

	private void changeSize()
	{
		string normal = skin();
		bg.atlas = atlas;
		bg.spriteName = normal;
		bg.SetDimensions(w, h);
		bg.depth = _depth;
		bg.color = isGray ? new Color(0, 1, 1, 1) : Color.white;

		ImageButtonTest imageButton = gameObject.GetComponent<ImageButtonTest>();
		imageButton.normalSprite = normal;
		imageButton.hoverSprite = normal;
		// When disabled, pressing keeps the normal skin.
		imageButton.pressedSprite = _enable ? Style.getValue(_styleName, "downSkin") : normal;

		label.text = text;
		label.fontSize = fontSize;
		label.color = _labelColor;
		label.effectStyle = effect;
		label.effectColor = effectColor;
		label.spacingX = _spaceX;
		label.depth = _depth + 1;
		Vector3 p = label.transform.localPosition;
		label.transform.localPosition = new Vector3(p.x, p.y, labelZ);

		// A disabled collider stops clicks from reaching the button at all.
		collider.enabled = _enable;
		collider.center = new Vector3(0, 0, colliderZ);
		collider.size = new Vector3(w, h, 0);
		// Cleared last so Update stops reapplying until another setter runs.
		isChange = false;
	}

	void Update()
	{
		// Setters called before Start only gather changes, because bg is still null.
		if (isChange && bg != null)
			changeSize();
		if (nextClickTime >= 0 && Time.realtimeSinceStartup >= nextClickTime)
		{
			// Steps from the scheduled time, not from now, so after a long frame the next frames
			// keep firing until the schedule catches up.
			nextClickTime += 0.2f;
			// Repeats go through onBtnClick, so the disabled check and the click sound still
			// apply.
			onBtnClick(gameObject);
		}
	}

	public void Clean()
	{
		onClick = null;
		if (tipsSprite != null)
			tipsSprite = null;
		Destroy(gameObject);
	}
}
