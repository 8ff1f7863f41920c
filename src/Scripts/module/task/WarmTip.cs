/*
 * Keeps one tip sprite on the main UI, created on first use, and switches its sprite name to match
 * the chosen TipOption.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 主界面上的温馨提示（如寻路中）
/// </summary>
public class WarmTip : MonoBehaviour
{
	private static WarmTip instance;
	private UISprite tip;
	public TipOption option;

	public static WarmTip GetInstance()
	{
		if (instance == null)
			instance = UICreate.create<WarmTip>(DataUtils.getMainUIGo, 0, 150, 0);
		return instance;
	}

	/// <summary>
	/// 显示一种提示，autoHide 时两秒后隐藏
	/// </summary>
	public void Show(TipOption option, bool autoHide)
	{
		this.option = option;
		if (tip == null)
			tip = UICreate.createUISprite(gameObject, "warmTip_" + option, 0, 0);
		tip.spriteName = "warmTip_" + option;
		gameObject.SetActive(true);
		// Clears any pending auto-hide so an earlier call cannot hide this tip; without autoHide
		// the tip stays until Hide is called.
		CancelInvoke("Hide");
		if (autoHide)
			Invoke("Hide", 2f);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		instance = null;
	}
}
