/*
 * Holds one static game object: IsOpen is true while it is set, and Show reactivates it.
 */
using UnityEngine;

/// <summary>
/// 蜀山窗口:看别人的信息时藏起,看完再显示。开着时 window 为它的对象(本工程里没有打开它的地方)
/// </summary>
public class ShuShanWindow
{
	public static GameObject window;

	public static bool IsOpen
	{
		get { return window != null; }
	}

	public static void Show()
	{
		window.SetActive(true);
	}
}
