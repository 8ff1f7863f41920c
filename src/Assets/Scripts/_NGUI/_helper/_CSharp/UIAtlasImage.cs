/*
 * Makes an atlas image clickable on demand. The first onClick assignment or setBoxColliderPro call
 * adds a collider and hooks onImageClick once, and that handler forwards clicks only while enable
 * is true.
 */
using UnityEngine;

// 可点击的模块图集图片
public class UIAtlasImage : UIAtlasSimpleBg
{
	private UIEventListener.VoidDelegate _onClick;
	private BoxCollider box;
	private bool _enable = true;

	public UIEventListener.VoidDelegate onClick
	{
		get { return _onClick; }
		set
		{
			_onClick = value;
			// Checking box stops the listener from being added twice, which would run the handler
			// twice per click.
			if (box == null)
			{
				box = NGUITools.AddWidgetCollider(gameObject);
				UIEventListener.Get(gameObject).onClick += onImageClick;
			}
		}
	}

	private void onImageClick(GameObject go)
	{
		if (_enable && _onClick != null)
			_onClick(go);
	}

	public bool enable
	{
		get { return _enable; }
		set
		{
			_enable = value;
			color = value ? Color.white : new Color(0, 1, 1, 1);
		}
	}

	public void setBoxColliderPro(Vector3 center, Vector3 size)
	{
		if (box == null)
		{
			box = gameObject.AddComponent<BoxCollider>();
			UIEventListener.Get(gameObject).onClick += onImageClick;
		}
		box.center = center;
		box.size = size;
	}
}
