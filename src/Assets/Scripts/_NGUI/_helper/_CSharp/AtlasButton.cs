/*
 * Button with a lazily created atlas background and an optional centred label. getBg creates the
 * background and the click collider on first use, so Url, setSize, SetDepth and SetText all create
 * them when needed. The label is kept one depth above the background.
 */
using UnityEngine;

// 自带模块图集的按钮: Url 为图集图片地址, 上面显示文字
public class AtlasButton : MonoBehaviour
{
	private UIAtlasSimpleBg bg;
	private UILabel label;

	private UIAtlasSimpleBg getBg()
	{
		if (bg == null)
		{
			bg = NGUITools.AddChild<UIAtlasSimpleBg>(gameObject);
			bg.name = "bg";
			// The collider is added together with the background, and setSize relies on this.
			NGUITools.AddWidgetCollider(gameObject);
		}
		return bg;
	}

	public string Url
	{
		get { return getBg().Url; }
		set { getBg().Url = value; }
	}

	// 选中时的图集图片地址
	public string SelectedUrl;

	// 点击回调
	public UIEventListener.VoidDelegate onClick
	{
		get { return UIEventListener.Get(gameObject).onClick; }
		set { UIEventListener.Get(gameObject).onClick = value; }
	}

	public void setSize(int w, int h)
	{
		getBg().SetDimensions(w, h);
		// Finds the collider that getBg, called just above, has added.
		BoxCollider box = GetComponent<BoxCollider>();
		box.size = new Vector3(w, h, 0);
	}

	public void SetText(string text)
	{
		if (label == null)
		{
			label = UICreate.createLabel(gameObject, text, 0, 0, 100, 30, 20);
			label.name = "label";
			label.pivot = UIWidget.Pivot.Center;
			label.depth = getBg().depth + 1;
		}
		label.text = text;
	}

	public void SetDepth(int depth)
	{
		getBg().depth = depth;
		if (label != null)
			label.depth = depth + 1;
	}

	public void Clean()
	{
		// Cleans only a background that already exists and never creates one.
		if (bg != null)
			bg.Clean();
	}
}
