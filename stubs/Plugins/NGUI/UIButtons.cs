// Stand-in for NGUI's button and value controls: UIButtonColor, UIButton, UIButtonScale, UIImageButton, UICheckbox,
// UISlider and UIScrollBar. They answer the UI messages sent to their object (OnClick, OnHover, OnPress) by changing
// what they hold: the sprite name shown, the scale, the value; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

// The hover/press tint of a button; with nothing drawn there is no colour to change.
public class UIButtonColor : MonoBehaviour
{
}

public class UIButton : UIButtonColor
{
	public string hoverSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	UISprite target;
	string normalSprite;

	void OnClick() { EventDelegate.Execute(onClick); }

	void OnHover(bool isOver)
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
		if (target == null || string.IsNullOrEmpty(hoverSprite)) return;
		if (isOver) { normalSprite = target.spriteName; target.spriteName = hoverSprite; }
		else if (normalSprite != null) target.spriteName = normalSprite;
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

	Vector3 baseScale;
	bool started, isOver;

	void Start() { if (!started) { started = true; baseScale = transform.localScale; } }
	void OnHover(bool over) { Start(); isOver = over; transform.localScale = over ? Vector3.Scale(baseScale, hover) : baseScale; }
	void OnPress(bool isPressed)
	{
		Start();
		transform.localScale = isPressed ? Vector3.Scale(baseScale, pressed) : isOver ? Vector3.Scale(baseScale, hover) : baseScale;
	}
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite, hoverSprite;

	UISprite target;

	UISprite Target { get { if (target == null) target = GetComponentInChildren<UISprite>(); return target; } }

	void OnEnable() { if (Target != null && !string.IsNullOrEmpty(normalSprite)) Target.spriteName = normalSprite; }
	void OnHover(bool isOver)
	{
		string name = isOver ? hoverSprite : normalSprite;
		if (Target != null && !string.IsNullOrEmpty(name)) Target.spriteName = name;
	}
}

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public UIWidget foregroundWidget, backgroundWidget;
	public Transform thumb;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	// 0..1; a change runs onChange.
	public float value
	{
		get { return mValue; }
		set
		{
			value = Mathf.Clamp01(value);
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	public float sliderValue { get { return value; } set { this.value = value; } }

	// As NGUI's: the bar tells its listeners its value once when it starts.
	void Start() { EventDelegate.Execute(onChange); }
}

public class UIScrollBar : UISlider
{
}
