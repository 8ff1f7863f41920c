/*
 * Downloads an image with WWW in a coroutine whenever Url changes to a new non-empty value. The
 * image goes on a UITexture that is added to this object on first use and sized to the last
 * setSize values, and then loadOverFun is called with the url.
 */
using System.Collections;
using UnityEngine;

// 单张大图背景: Url 为图片地址, 加载完成后回调 loadOverFun(地址)
public class SimpleBg : MonoBehaviour
{
	public delegate void LoadOverFun(string url);

	public LoadOverFun loadOverFun;

	private UITexture texture;
	private string _url;
	private int w;
	private int h;
	private int _depth = 0;

	private UITexture tex
	{
		get
		{
			if (texture == null)
				texture = gameObject.AddComponent<UITexture>();
			return texture;
		}
	}

	public string Url
	{
		get { return _url; }
		set
		{
			if (_url == value)
				return;
			_url = value;
			if (!string.IsNullOrEmpty(value))
				StartCoroutine(load(value));
		}
	}

	private IEnumerator load(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		// A reply for a url that is no longer current is dropped, whether Url changed or Unload
		// ran in the meantime, so a slow older load can't replace a newer image.
		if (url != _url)
			yield break;
		// 图片缺失时显示空白图
		if (www.error != null)
			Debug.LogWarning("SimpleBg load error: " + url + " " + www.error);
		tex.mainTexture = www.texture;
		tex.SetDimensions(w, h);
		if (loadOverFun != null)
			loadOverFun(url);
	}

	public int depth
	{
		get { return _depth; }
		set
		{
			_depth = value;
			tex.depth = value;
		}
	}

	public void setSize(int w, int h)
	{
		this.w = w;
		this.h = h;
		tex.SetDimensions(w, h);
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	// 释放图片
	public void Unload()
	{
		_url = null;
		if (texture != null)
			texture.mainTexture = null;
	}
}
