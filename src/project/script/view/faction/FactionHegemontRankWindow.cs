/*
 * Lazily creates the window's single instance on a new GameObject named after the class.
 */
using UnityEngine;

/// <summary>
/// 帮派争霸排行窗口
/// </summary>
public class FactionHegemontRankWindow : Window
{
	private static FactionHegemontRankWindow instance;

	public static FactionHegemontRankWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<FactionHegemontRankWindow>();
			go.name = "FactionHegemontRankWindow";
		}
		return instance;
	}
}
