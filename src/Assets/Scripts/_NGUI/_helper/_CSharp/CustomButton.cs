/*
 * Image button created in Start from the stored normal sprite name. While pressed, it swaps to the
 * click sprite if one was given. Names and sizes set before Start are kept and applied at
 * creation.
 */
using UnityEngine;

// 三态图片按钮: 常态/按下/禁用图取自 MyUISettings 图集
public class CustomButton : MonoBehaviour
{
	private UISprite bg;
	private string normalName;
	private string clickName;
	private int w = 50;
	private int h = 50;

	void Start()
	{
		bg = UICreate.createUISprite(gameObject, normalName);
		bg.name = "bg";
		bg.SetDimensions(w, h);
		BoxCollider box = NGUITools.AddWidgetCollider(gameObject);
		// The collider size is fixed at Start, and a later setSize resizes only the sprite.
		box.size = new Vector3(w, h, 0);
		UIEventListener.Get(gameObject).onPress += delegate(GameObject go, bool press)
		{
			// With no click sprite, the normal sprite stays shown while pressed.
			if (!string.IsNullOrEmpty(clickName))
				bg.spriteName = press ? clickName : normalName;
		};
	}

	public void setSpriteName(string normal, string click = "", string disable = "")
	{
		normalName = normal;
		clickName = click;
		if (bg != null)
			bg.spriteName = normal;
	}

	public void setSize(int w, int h)
	{
		this.w = w;
		this.h = h;
		if (bg != null)
			bg.SetDimensions(w, h);
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}
}
