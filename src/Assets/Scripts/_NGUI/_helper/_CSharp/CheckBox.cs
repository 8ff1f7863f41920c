using UnityEngine;
using AssemblyCSharp;

// 复选框: 方框图 + 文字, 点击切换选中后回调 onClick
public class CheckBox : MonoBehaviour
{
	public string styleName = "CheckBox";
	public int fontSize = 20;
	public UIEventListener.VoidDelegate onClick;

	protected UISprite box;
	public UILabel label;
	protected BoxCollider collider;

	private string text = "";
	private bool _selected = false;
	private const int boxSize = 30;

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

		label = UICreate.createLabel(gameObject, text, boxSize / 2 + 5, 0, 100, 30, fontSize);
		label.name = "label";

		collider = NGUITools.AddWidgetCollider(gameObject);
		UIEventListener.Get(gameObject).onClick += onBoxClick;
		changeState();
	}

	private void onBoxClick(GameObject go)
	{
		Selected = !_selected;
		AudioUtil.playClickBtnSound();
		if (onClick != null)
			onClick(go);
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

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	private void changeState()
	{
		box.spriteName = Style.getValue(styleName, _selected ? "selectedUpSkin" : "upSkin");
		label.text = text;
		label.fontSize = fontSize;
		int w = boxSize + 5 + (int)label.printedSize.x;
		collider.center = new Vector3(w / 2 - boxSize / 2, 0, 0);
		collider.size = new Vector3(w, boxSize, 0);
	}
}
