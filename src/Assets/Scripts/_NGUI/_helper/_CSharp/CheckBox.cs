/*
 * Checkbox whose box, label and collider are built in Start. Setters store their value and call
 * changeState only once the children exist, and createChildren applies the stored values. Clicks
 * run through onBoxClick: a groupName makes the box act as a radio button among its siblings. The
 * callbacks then fire in the order onClick, onSelect, onStateChange.
 */
using UnityEngine;
using AssemblyCSharp;

// 复选框: 方框图 + 文字, 点击切换选中后回调 onClick / onSelect / onStateChange; 置灰时不可点
public class CheckBox : MonoBehaviour
{
	public delegate void SelectDelegate(CheckBox box, bool state);

	public string styleName = "CheckBox";
	public int fontSize = 20;
	public UIEventListener.VoidDelegate onClick;
	public SelectDelegate onSelect;
	public UICheckbox.OnStateChange onStateChange;
	/// <summary>
	/// Runs at the end of createChildren, after the initial state has been applied.
	/// </summary>
	public VoidCallback callBack;	// 子控件建好后调用
	public string groupName;		// 同一父对象下同组的只能选中一个

	protected UISprite box;
	public UILabel label;
	protected BoxCollider collider;

	private string text = "";
	private bool _selected = false;
	private bool isGray = false;
	private Color labelColor = Color.white;
	/// <summary>
	/// Nullable so the label's own effect stays unless one is set.
	/// </summary>
	private UILabel.Effect? labelEffect;		// 没设时用文字的默认效果
	private int textW = 100;
	private int textH = 30;
	private const int boxSize = 30;
	private int depth = 0;

	void Start()
	{
		createChildren();
	}

	protected void createChildren()
	{
		box = NGUITools.AddWidget<UISprite>(gameObject);
		box.name = "box";
		box.atlas = MyUISettings.atlas;
		box.SetDimensions(boxSize, boxSize);
		box.transform.localPosition = Vector3.zero;
		box.depth = depth;

		// The label starts 20 units right of the box centre (15 + 5).
		label = UICreate.createLabel(gameObject, text, boxSize / 2 + 5, 0, 100, 30, fontSize);
		label.name = "label";
		label.depth = depth + 1;

		collider = NGUITools.AddWidgetCollider(gameObject);
		UIEventListener.Get(gameObject).onClick += onBoxClick;
		// Applies the text, style and state set before Start.
		changeState();
		if (callBack != null)
			callBack();
	}

	private void onBoxClick(GameObject go)
	{
		if (isGray)
			return;
		if (groupName != null)
		{
			// Searches every CheckBox below the parent, including deeper descendants.
			foreach (CheckBox other in transform.parent.GetComponentsInChildren<CheckBox>())
				if (other != this && other.groupName == groupName)
					other.Selected = false;
			// In a group, clicking an already selected box keeps it selected.
			Selected = true;
		}
		else
			Selected = !_selected;
		// The sound and callbacks fire even when the state did not change.
		AudioUtil.playClickBtnSound();
		if (onClick != null)
			onClick(go);
		if (onSelect != null)
			onSelect(this, _selected);
		if (onStateChange != null)
			onStateChange(_selected);
	}

	// 方框, box 的另一个名字
	public UISprite bg
	{
		get { return box; }
	}

	public bool Selected
	{
		get { return _selected; }
		set
		{
			_selected = value;
			if (box != null)
				changeState();
		}
	}

	public void setText(string txt)
	{
		text = txt;
		if (label != null)
			changeState();
	}

	public void SetStyleName(string name)
	{
		styleName = name;
		if (box != null)
			changeState();
	}

	public void setLabelColor(Color c)
	{
		labelColor = c;
		if (label != null)
			changeState();
	}

	public void setLabelEffect(UILabel.Effect effect)
	{
		labelEffect = effect;
		if (label != null)
			changeState();
	}

	public void SetGray(bool gray)
	{
		isGray = gray;
		if (box != null)
			changeState();
	}

	public void SetTextSize(int w, int h)
	{
		textW = w;
		textH = h;
		if (label != null)
			changeState();
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public void setDepth(int d)
	{
		depth = d;
		if (box != null)
		{
			box.depth = d;
			// Box and label are created together, so checking box is enough.
			label.depth = d + 1;
		}
	}

	private void changeState()
	{
		box.spriteName = Style.getValue(styleName, _selected ? "selectedUpSkin" : "upSkin");
		label.text = text;
		label.fontSize = fontSize;
		label.SetDimensions(textW, textH);
		label.color = isGray ? Color.gray : labelColor;
		if (labelEffect.HasValue)
			label.effectStyle = labelEffect.Value;
		box.color = isGray ? new Color(0, 1, 1, 1) : Color.white;
		// Example: a printed label width of 60 gives w = 95 and a centre x of 95/2 - 15 = 32
		// (integer division). The collider then spans from the box's left edge across the text.
		int w = boxSize + 5 + (int)label.printedSize.x;
		collider.center = new Vector3(w / 2 - boxSize / 2, 0, 0);
		collider.size = new Vector3(w, boxSize, 0);
	}
}
