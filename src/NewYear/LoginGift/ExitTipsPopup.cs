/*
 * Keeps one ExitTipsPopup, created on its own GameObject by getInstance; destroy clears the
 * instance so the next call builds a new one.
 */
using UnityEngine;

/// <summary>
/// 退出游戏时提示明天还有登录礼包
/// </summary>
public class ExitTipsPopup : Popup
{
	public static ExitTipsPopup instance;

	public static ExitTipsPopup getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<ExitTipsPopup>();
			go.name = "ExitTipsPopup";
		}
		return instance;
	}

	public override void destroy()
	{
		base.destroy();
		instance = null;
	}
}
