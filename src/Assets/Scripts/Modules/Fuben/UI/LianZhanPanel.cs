/*
 * Tracks the live panel in instance, which is set on construction and cleared on destroy.
 */
using UnityEngine;

/// <summary>
/// 连战面板：再次挑战副本时结算面板把它藏起
/// </summary>
public class LianZhanPanel : MonoBehaviour
{
	public static LianZhanPanel instance;

	public LianZhanPanel()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
