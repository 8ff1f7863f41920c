/*
 * Lazily created singleton window for putting an expired auction item up for sale again;
 * showWindow stores the item before showing it.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 拍卖到期的物品继续寄售
/// </summary>
public class OnContinueWindow : Window
{
	private static OnContinueWindow instance;
	public ToolVO toolData;

	public static OnContinueWindow getInstance()
	{
		if (instance == null)
		{
			// Created on a fresh GameObject on first use.
			GameObject go = new GameObject();
			instance = go.AddComponent<OnContinueWindow>();
			go.name = "OnContinueWindow";
		}
		return instance;
	}

	public void showWindow(ToolVO data)
	{
		toolData = data;
		show();
	}
}
