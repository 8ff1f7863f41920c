/*
 * A UISprite whose atlas arrives asynchronously from LoadManager. Setting Url splits it at the
 * first '?' into an atlas path and a sprite name, then requests the atlas with the full Url as the
 * custom parameter. onLoaded assigns the atlas only if that Url is still current, and Unload drops
 * the pending callback.
 */
using UnityEngine;
using AssemblyCSharp;

// 模块图集里的一张图: Url = 图集资源包地址?图名, 加载完成后显示
public class UIAtlasSimpleBg : UISprite
{
	public object data;		// 图上挂的数据(点中时取)
	private string _url;
	private string atlasUrl;
	private bool needPixelPerfect = false;

	public string Url
	{
		get { return _url; }
		set
		{
			if (_url == value)
				return;
			Unload();
			_url = value;
			if (string.IsNullOrEmpty(value))
				return;
			int q = value.IndexOf('?');
			// "a/b?icon" gives atlas "a/b" and sprite "icon". With no '?', the whole value is the
			// atlas path and the sprite name is empty.
			atlasUrl = q < 0 ? value : value.Substring(0, q);
			spriteName = q < 0 ? "" : value.Substring(q + 1);
			LoadManager.getInstance().LoadModuleResource(atlasUrl, onLoaded, value);
		}
	}

	private void onLoaded(LoadParam param)
	{
		// this == null is Unity's test for a destroyed component.
		if (this == null || (string)param.customParam != _url)
			return;
		atlas = param.uiatlas;
		if (needPixelPerfect)
			base.MakePixelPerfect();
	}

	public override void MakePixelPerfect()
	{
		// Remembered so that pixel-perfect sizing runs again once the atlas has loaded.
		needPixelPerfect = true;
		base.MakePixelPerfect();
	}

	public void setUIAtlas(UIAtlas atlas, string spriteName)
	{
		Unload();
		this.atlas = atlas;
		this.spriteName = spriteName;
	}

	public void setGray(bool gray)
	{
		color = gray ? Color.gray : Color.white;
	}

	public void setDepth(int d)
	{
		depth = d;
	}

	public void setLocation(float x, float y, float z = 0)
	{
		transform.localPosition = new Vector3(x, y, z);
	}

	public void SetLocScale(float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}

	public int h
	{
		get { return height; }
	}

	public void setSize(int w, int h)
	{
		SetDimensions(w, h);
	}

	public void setPivot(UIWidget.Pivot p)
	{
		pivot = p;
	}

	// 释放图集资源
	public void Unload()
	{
		if (atlasUrl != null)
			LoadManager.getInstance().RemoveResource(atlasUrl, onLoaded);
		atlasUrl = null;
		_url = null;
	}

	public void Clean()
	{
		Unload();
		Destroy(gameObject);
	}
}
