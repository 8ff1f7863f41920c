/*
 * Builds a tab-style button at runtime from a sliced background sprite, an optional label, a
 * collider and an ImageButtonTest that swaps skins on hover and press. Most setters only store a
 * value and raise isChange, and Update applies it through changeSize on a later frame, so size,
 * text and enabled state appear only after Start has built the widgets. Selected switches the skin
 * between tabDownSkin and tabUpSkin, and groupName registers the button in a ButtonGroup whose
 * reset clears the other members before this one is selected. Gray requests made before the
 * background exists are kept in flags and replayed once it does.
 */
using UnityEngine;
using AssemblyCSharp;


public class TabButton : NewBieButton
{
	public string styleName = "TabButton";

	protected UISprite bg;
	public UILabel label;
	private string _groupName;
	public UIEventListener.VoidDelegate onClick;
	protected BoxCollider collider;

	private bool _enable = true;
	private bool _selected = false;

	/// <summary>
	/// Read from MyUISettings when the component is constructed, so a later change to
	/// MyUISettings.atlas does not reach buttons that already exist.
	/// </summary>
	public UIAtlas atlas = MyUISettings.atlas;

	public bool isClickSound = true;
	/// <summary>
	/// Vertical offset of the label at creation; setLocation replaces it with its labelY argument.
	/// </summary>
	public int labelOffset = -2;
	private int _depth = 0;
	private bool isChange;


	void Start()
	{
		createChildren();
	}

	protected void createChildren()
	{
		GameObject gameObject = base.gameObject;
		this.gameObject.transform.localScale = new Vector3(1,1,1);
		this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);

		bg = NGUITools.AddWidget<UISlicedSprite>(gameObject);
		bg.depth = _depth;
		bg.name = "Background";
		bg.atlas = atlas;
		bg.spriteName = Style.getValue(styleName, "tabUpSkin");
		bg.transform.localPosition = new Vector3(0, 0, 0);

		// w and h are still 1 unless setSize ran before Start; changeSize later puts this scale
		// back to 1 and sizes the sprite with SetDimensions instead.
		bg.transform.localScale = new Vector3(w, h, 1);

		// Without the Heiti font no label is built here, which is why every later use of label
		// checks it for null.
		if(MyUISettings.HeitiFont != null)
		{
			label = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
			label.name = "label";
			label.bitmapFont = MyUISettings.HeitiFont;
			label.text = "button";
			label.pivot = UIWidget.Pivot.Center;
			label.effectStyle = UILabel.Effect.Shadow;
			label.effectColor = Color.black;
			label.color = new Color32(224, 224, 224, 255);
			label.transform.localPosition = new Vector3(0, labelOffset, -0.1f);
			label.fontSize = 24;
		}


		// Replays a setGray call that arrived while bg did not exist yet.
		if (isSetGray == 1)
		{
			setGray(_isGray);
			isSetGray = 0;
		}

		collider = NGUITools.AddWidgetCollider(base.gameObject);
		UIEventListener prs = UIEventListener.Get(base.gameObject);
		// onPress forwards to onClick on press-down, while onChange runs on the completed click.
		prs.onPress += new UIEventListener.BoolDelegate( onPress );
		prs.onClick += new UIEventListener.VoidDelegate( onChange );
		
		ImageButtonTest imageButton = gameObject.AddComponent<ImageButtonTest>();
		imageButton.target = bg;

		// Applies a Selected value set before Start, because the Selected setter skips setSelect
		// while bg is null.
		setSelect();

		setDepth(_depth);
	}

	/// <summary>
	/// Changes only the label color: true gives the (234, 214, 214) tint and false restores the
	/// (224, 224, 224) used at creation.
	/// </summary>
	public void setLabelOutline(bool enable = false)
	{
		if(label != null)
		{
			if(enable)
			{
				label.color = new Color32(234, 214, 214, 255);
			}
			else
			{
				label.color = new Color32(224, 224, 224, 255);
			}
		}
	}

	/// <summary>
	/// Only the press-down edge calls onClick and releases are ignored, so a TabbedPane that sets
	/// onClick switches tabs as soon as the button goes down.
	/// </summary>
	private void onPress(GameObject g, bool press)
	{
		if (press)
		{
			if (this.onClick != null)
			{
				this.onClick(g);
			}
		}
	}


	/// <summary>
	/// The label sits one depth above the background so it draws on top of it.
	/// </summary>
	public void setDepth(int d)
	{
		_depth = d;
		if(bg != null)
		{
			bg.depth = _depth;
		}
		if(label != null)
		{
			label.depth = _depth + 1;
		}
	}
	public void showClickSound()
	{
		AudioUtil.playClickBtnSound();

	}

	/// <summary>
	/// In a group, an unselected button resets the whole group and then selects itself; clicking a
	/// button that is already selected does nothing. The click sound plays only for an unselected
	/// button with no group.
	/// </summary>
	private void onChange(GameObject gameobject)
	{
		if (groupName != null && !_selected)
		{
			bool flag = !_selected;
			ButtonGroup.getGroup(groupName).reset();
			Selected = flag;
		}
		else if(!_selected)
		{
			if(isClickSound)
				showClickSound();
		}
	}

	/// <summary>
	/// Needs bg and the ImageButtonTest added in createChildren. All three ImageButtonTest states
	/// get the same skin, so hovering or pressing does not change the look.
	/// </summary>
	private void setSelect()
	{

		ImageButtonTest imageButton = base.gameObject.GetComponent<ImageButtonTest>();
		if (Selected)
		{
			bg.spriteName = Style.getValue(styleName, "tabDownSkin");
			imageButton.normalSprite = Style.getValue(styleName, "tabDownSkin");
			imageButton.hoverSprite = Style.getValue(styleName, "tabDownSkin");
			imageButton.pressedSprite = Style.getValue(styleName, "tabDownSkin");
		}
		else
		{
			bg.spriteName = Style.getValue(styleName, "tabUpSkin");
			imageButton.normalSprite = Style.getValue(styleName, "tabUpSkin");
			imageButton.hoverSprite = Style.getValue(styleName, "tabUpSkin");
			imageButton.pressedSprite = Style.getValue(styleName, "tabUpSkin");
		}
	}



	private int w = 1;
	private int h = 1;
	private Vector3 fontSize = Vector3.zero;
	private int isSetGray = 0;
	private bool _isGray = false;



	public override int width
	{
		get
		{
			return w;
		}
		set
		{
			w = value;
		}
	}
	
	public override int height
	{
		get
		{
			return h;
		}
		set 
		{
			h = value;
		}
	}
	
	public bool Selected
	{
		get
		{
			return _selected;
		}
		set
		{
			// Equal values return early, so setSelect runs only on a real change.
			if (_selected == value)
			{
				return;
			}
			_selected = value;
			// Before Start only the flag is stored, and createChildren applies it.
			if(bg != null)
				setSelect();
		}
	}
	
	public string groupName
	{
		get
		{
			return this._groupName;
		}
		set
		{
			if (this._groupName == value)
			{
				return;
			}
			// Leaves the old group first so the button is never a member of two groups.
			if (this._groupName != null)
			{
				ButtonGroup.getGroup(this._groupName).reomve(this);
			}
			this._groupName = value;
			ButtonGroup.getGroup(this._groupName).add(this);
		}
	}
	public bool enable
	{
		get
		{
			return _enable;
		}
		set
		{
			if (this._enable == value)
			{
				return;
			}
			_enable = value;
			var prs = base.gameObject.GetComponent<ImageButtonTest>();
			// Only marks isChange; changeSize then picks the disabled skin and turns the collider
			// on or off.
			isChange = true;
		}
	}

	public void setFontSize(Vector3 fSize)
	{
		fontSize = fSize;
		isChange = true;
	}

	public void setSize(int w, int h)
	{
		this.w = w;
		this.h = h;
		isChange = true;
	}
	
	/// <summary>
	/// labelY replaces labelOffset and the label gets z 0.01; the label moves only if it already
	/// exists.
	/// </summary>
	public void setLocation(int x, int y, int z = 0,int labelY = -2)
	{
		this.gameObject.transform.localPosition = new Vector3(x, y, z);
        if (label != null)
        {
            label.transform.localPosition = new Vector3(0, labelY, 0.01f);
        }
    }
    private string text;
    public void setText(string txt)
	{
		// Shown on the label by changeSize during the next Update, not at once.
		text = txt;
		isChange = true;
	}

	
	public string getText()
	{
		return text; 
	}

	/// <summary>
	/// Runs from Update while isChange is set and needs createChildren to have run, because bg and
	/// collider are used without null checks. A disabled button gets disabledSkin whatever its
	/// selection.
	/// </summary>
	private void changeSize()
	{
		if (label != null)
			label.text = text;

		if (!_enable)
		{
			bg.spriteName = Style.getValue(styleName, "disabledSkin");
			ImageButtonTest imageButton = base.gameObject.GetComponent<ImageButtonTest>();
			imageButton.normalSprite = Style.getValue(styleName, "disabledSkin");
			imageButton.hoverSprite = Style.getValue(styleName, "disabledSkin");
			imageButton.pressedSprite = Style.getValue(styleName, "disabledSkin");
		}
		else
		{
			setSelect();
		}
		
		// Scale returns to 1 so the scale from createChildren does not multiply the pixel size;
		// for example, setSize(114, 52) yields a 114×52 sprite and a 114×52 collider centred on
		// the button.
		bg.transform.localScale = new Vector3(1, 1, 1);
		bg.MakePixelPerfect();
		bg.SetDimensions(w, h);

		int depth = NGUITools.CalculateNextDepth(base.gameObject);

		collider.enabled = _enable;
		collider.center = new Vector3(0, 0, colliderZ);
		collider.size = new Vector3(w, h, 0);


		isChange = false;
	}



	private float colliderZ = 0;
	public void setColloderZ(float z)
	{
		colliderZ = z;
		isChange = true;
	}

	void Update()
	{
		if (isChange)
		{
			changeSize();
		}
		if (isSetBtnGray != 0)
			SetDelayGray();
	}

	/// <summary>
	/// Leaves the group so the ButtonGroup does not keep a destroyed button.
	/// </summary>
	void OnDestroy()
	{
		isSetGray = 0;
		if (_groupName != null)
		{
			ButtonGroup.getGroup(_groupName).reomve(this);
		}
	}

	/// <summary>
	/// When bg is missing the request is held in isSetGray for createChildren. Passing false only
	/// records the flag and leaves the current color as it is.
	/// </summary>
	public void setGray(bool isGray)
	{
		_isGray = isGray;
		if (bg == null)
		{
			isSetGray = 1;
			return;
		}

		if (_isGray)
		{
			bg.color = Color.gray;
		}
	}


	/// <summary>
	/// Acts at once and needs bg; SetButtonGray is the deferred form.
	/// </summary>
	public void SetBtnGray(bool isGray)
	{
		if (isGray)
		{
			bg.color = new Color(0, 255, 255, 255);
		}
		else
		{
			bg.color = Color.white;
		}
	}

	/// <summary>
	/// 0 means nothing pending, 1 gray and 2 normal; SetButtonGray sets it and SetDelayGray
	/// consumes it from Update once bg exists.
	/// </summary>
	private int isSetBtnGray = 0;
	private void SetDelayGray()
	{
		if (isSetBtnGray == 0 || bg == null)
			return;
		SetBtnGray(isSetBtnGray == 1);
		isSetBtnGray = 0;
	}

	public void SetButtonGray(bool isGray)
	{
		isSetBtnGray = isGray ? 1: 2;
	}

}
