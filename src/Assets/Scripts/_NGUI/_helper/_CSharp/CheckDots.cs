/*
 * Dot toggle built in Start. A click flips the state, redraws the dot sprite and then calls
 * onClick. The Selected setter redraws only after Start has made the dot.
 */
using UnityEngine;

// 圆点单选框: 圆点图 + 文字, 点击切换选中后回调 onClick
public class CheckDots : MonoBehaviour
{
	protected UISprite dot;
	public UILabel label;
	public UIEventListener.VoidDelegate onClick;

	private string text = "";
	private bool selected = false;

	void Start()
	{
		dot = NGUITools.AddWidget<UISprite>(gameObject);
		dot.name = "dot";
		dot.atlas = MyUISettings.atlas;
		dot.SetDimensions(24, 24);
		label = UICreate.createLabel(gameObject, text, 18, 0, 100, 30, 20);
		label.name = "label";
		BoxCollider collider = NGUITools.AddWidgetCollider(gameObject);
		// The width is fixed from the label at creation, and a later setText does not resize it.
		collider.size = new Vector3(40 + label.printedSize.x, 30, 0);
		UIEventListener.Get(gameObject).onClick += delegate(GameObject go)
		{
			// Flips on every click, and no group rule is applied.
			selected = !selected;
			changeState();
			if (onClick != null)
				onClick(go);
		};
		changeState();
	}

	public bool Selected
	{
		get { return selected; }
		set
		{
			selected = value;
			if (dot != null)
				changeState();
		}
	}

	public void setText(string txt)
	{
		text = txt;
		if (label != null)
			label.text = txt;
	}

	private void changeState()
	{
		dot.spriteName = Style.getValue("CheckDots", selected ? "selected" : "normal");
	}
}
