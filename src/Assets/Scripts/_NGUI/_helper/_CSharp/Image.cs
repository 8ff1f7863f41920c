/*
 * Shows a texture downloaded with WWW on a UITexture that is created on first use, and can take
 * clicks and presses through a BoxCollider. Setting Url starts a load coroutine. When the load
 * finishes and the URL is still the current one, the texture is assigned and onLoadComplete fires.
 * Awake sets enable to true, so the collider and the click and press listeners exist from the
 * start, sized to w by h.
 */
using System.Collections;
using UnityEngine;

// 网络/本地图片: Url 为图片地址, 加载完成后回调 onLoadComplete; 可点击(有碰撞框)时点中回调 onClick
public class Image : MonoBehaviour
{
	public UIEventListener.VoidDelegate onLoadComplete;
	private UIEventListener.VoidDelegate _onClick;

	// 点中时的回调; 给了回调就可点击
	public UIEventListener.VoidDelegate onClick
	{
		get { return _onClick; }
		set
		{
			_onClick = value;
			// Assigning null leaves the collider as it was.
			if (value != null)
				enable = true;
		}
	}
	public UIEventListener.BoolDelegate onPress;

	private UITexture texture;
	private string _url;
	public int w;
	public int h;
	private BoxCollider collider;

	private UITexture tex
	{
		get
		{
			// Created on first access, so any size, depth or pivot call builds the widget.
			if (texture == null)
				texture = NGUITools.AddWidget<UITexture>(gameObject);
			return texture;
		}
	}

	public string Url
	{
		get { return _url; }
		set
		{
			// The same URL skips a reload; a null or empty URL is stored without loading anything.
			if (_url == value)
				return;
			_url = value;
			if (!string.IsNullOrEmpty(value))
				StartCoroutine(load(value));
		}
	}

	// 默认可点击(不要点时 enable = false)
	void Awake()
	{
		enable = true;
	}

	public Texture MainTexture
	{
		get { return tex.mainTexture; }
	}

	private IEnumerator load(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		// If a newer Url was set during the download, that one wins and this result is dropped.
		if (url != _url)
			yield break;
		// 图片缺失时显示空白图
		if (www.error != null)
			Debug.LogWarning("Image load error: " + url + " " + www.error);
		tex.mainTexture = www.texture;
		if (onLoadComplete != null)
			onLoadComplete(gameObject);
	}

	public void setSize(int w, int h)
	{
		this.w = w;
		this.h = h;
		tex.SetDimensions(w, h);
		// Keeps the click area the same size as the image.
		if (collider != null)
			collider.size = new Vector3(w, h, 0);
	}

	public void setLocation(float x, float y, float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
	}

	public void setDepth(int d)
	{
		tex.depth = d;
	}

	public void setPivot(UIWidget.Pivot pivot)
	{
		tex.pivot = pivot;
	}

	// 可点击: 有碰撞框, 点中时回调 onClick
	public bool enable
	{
		get { return collider != null && collider.enabled; }
		set
		{
			if (collider == null)
			{
				// The collider is created only once, so the listeners are added only once; later
				// sets just toggle enabled.
				collider = gameObject.AddComponent<BoxCollider>();
				collider.size = new Vector3(w, h, 0);
				UIEventListener.Get(gameObject).onClick += onImageClick;
				UIEventListener.Get(gameObject).onPress += onImagePress;
			}
			collider.enabled = value;
		}
	}

	private void onImageClick(GameObject go)
	{
		if (_onClick != null)
			_onClick(go);
	}

	private void onImagePress(GameObject go, bool pressed)
	{
		if (onPress != null)
			onPress(go, pressed);
	}

	public void dispose()
	{
		Destroy(gameObject);
	}
}
