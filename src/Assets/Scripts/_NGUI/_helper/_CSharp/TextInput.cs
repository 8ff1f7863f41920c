/*
 * Wraps an NGUI UIInput with a sliced background, a label and a box collider, all built in
 * createChildren when Start runs. Character and byte limits, the text color and onTextChange are
 * copied into the UIInput only at that point, so they must be set before Start. The size, text,
 * overflow and pivot setters only store values and raise isChange, and Update applies them through
 * changeSize. Value instead writes the label and the input immediately.
 */
using UnityEngine;
using AssemblyCSharp;
/// <summary>
/// UI문본 입력정보
/// </summary>
public class TextInput : MonoBehaviour
{
	public string styleName = "TextInput";
	public Color color1 = Color.white;
	public UIEventListener.VoidDelegate onChange;

	protected UISlicedSprite bg;
	public UILabel label;
	protected BoxCollider collider;
	protected float padding = 6f;//문본입력Label의 위치가 App의 arrowText라벨의 위치와 같아야 하기때문에 padding을 설정
	
	public int maxChars = 1000;
	public int maxBytes = 0;	// application proto maxlength 번체한문 1글자우 3바이트
	private string text = "";
	private UIWidget.Pivot pivotlabel = UIWidget.Pivot.TopLeft;
	private UILabel.Overflow over = UILabel.Overflow.ShrinkContent;
	public int fontSize = 18;
	private int depth = 0;
	private int w;
	private int h;
	public int maxLines;
	void Start()
	{
		createChildren();
	}
	
	protected virtual void createChildren()
	{
		GameObject gameObject = base.gameObject;
		gameObject.transform.localScale = new Vector3(1, 1, 1);
		
		bg = NGUITools.AddWidget <UISlicedSprite>(gameObject);
		bg.name = "Background";
		bg.atlas = MyUISettings.atlas; 
		bg.spriteName = Style.getValue (styleName, "upSkin");
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.transform.localPosition = new Vector3(0, -2, 0);
		
		label = NGUITools.AddWidget <UILabel>(gameObject);
		label.font = MyUISettings.font;

		label.pivot = UIWidget.Pivot.TopLeft;
		label.overflowMethod = over;
		label.transform.localPosition = new Vector3(padding, -7.6f, -0.1f);
		label.supportEncoding = false;
		// Initial width based on a 400-pixel box; changeSize replaces it with w minus twice the
		// padding.
		label.lineWidth = Mathf.RoundToInt(400 - padding * 2);
		label.text = text;
		label.transform.localScale = FontConfig.normal_size;
		// The int cast truncates -7.6 to -7, so after setSize(200, 40) the label gets 194×33.
		label.SetDimensions(w - (int)label.transform.localPosition.x , h + (int)label.transform.localPosition.y );
		label.maxLineCount = maxLines;
		label.effectStyle = UILabel.Effect.None;
		label.effectColor = new Color(0, 0, 0, 255);

		label.fontSize = fontSize;

		uiInput = gameObject.AddComponent<UIInput>( );
		uiInput.label = label;
		uiInput.maxBytes = maxBytes;
		uiInput.characterLimit = maxChars;
		uiInput.activeTextColor = color1;
		uiInput.caretColor = color1;

		// Only a callback assigned before Start is hooked to UIInput.onChange.
		if (null != onTextChange)
		{
			EventDelegate del = new EventDelegate( onTextChange );
			uiInput.onChange.Add( del );
		}

		collider = NGUITools.AddWidgetCollider(base.gameObject);
		// The collider is sized only here, from the w and h of that moment, and changeSize does
		// not resize it; the centre (w/2, -h/2) fits the top-left layout.
		collider.center = new Vector3(w/2, -h/2, 1);
		collider.size = new Vector3(w, h, 1);
		
		setDepth(depth);
	}

	public void setDepth(int d)
	{
		depth = d;
		if(bg != null)
		{
			bg.depth = d;
		}
		if(label != null)
		{
			label.depth = d + 1;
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
		this.gameObject.transform.localPosition = new Vector3(x, y, z);
	}
	
	public void setText(string txt)
	{
		text = txt;
		isChange = true;
	}
	public UIInput uiInput;

	public EventDelegate.Callback onTextChange;

	/// <summary>
	/// Writes through immediately, so createChildren must have run; label and uiInput are not
	/// null-checked.
	/// </summary>
	public string Value
	{
		set
		{
			text = value;
			label.text = value;
			uiInput.value = value;
		}
	}
	public void SetoverflowMethod(UILabel.Overflow over)
	{
		this.over = over;
		isChange = true;
	}
	
	/// <summary>
	/// Reads the label rather than the stored text, so it returns what is currently shown.
	/// </summary>
	public string getText()
	{
		if (label == null)
			return "";
		return label.text;
	}
	
	public UILabel GetLabel()
	{
		if (null != label)
			return label;
		return null;
	}
	
	bool isChange;
	/// <summary>
	/// With w = 200 and padding 6, lineWidth becomes 188. With pivot Top the label moves to x =
	/// 100, y = -9 and gets 100×31 for h = 40. Other pivots leave the label where it already is,
	/// including a position set by an earlier Top.
	/// </summary>
	private void changeSize()
	{
		if (null == label)
			return;
		
		label.lineWidth = Mathf.RoundToInt(w - padding * 2);
		label.pivot = pivotlabel;
		label.overflowMethod = over;
		if(pivotlabel == UIWidget.Pivot.Top)
			label.transform.localPosition = new Vector3(w/2f, -9f, -0.1f);
		label.SetDimensions(w - (int)label.transform.localPosition.x , h + (int)label.transform.localPosition.y );
		bg.SetDimensions(w , h );
		
		int depth = NGUITools.CalculateNextDepth(base.gameObject);
		label.text = text;
		label.MakePixelPerfect();
		
		isChange = false;
	}

	char CheckInput(string NowText, char nextChar)
	{
		return ChatUtil.CheckInput (maxChars, NowText, nextChar);
	}

	public void chatLabelPivot(UIWidget.Pivot pivot)
	{
		pivotlabel = pivot;
		isChange = true;
	}
	
	private void OnInputChanged()
	{
		if (onChange != null)
			onChange(gameObject);
	}
	
	void Update()
	{
		if (isChange)
		{
			changeSize();
		}
	}

}
