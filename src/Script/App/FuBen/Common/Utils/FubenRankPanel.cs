/*
 * Same lazy single-panel pattern as FactionWarInfoPanel, with its own static instance and title
 * text, at (-300, -200) under MainPanel.topRight.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 副本里的排行面板（挂在主界面右上）
	/// </summary>
	public class FubenRankPanel : MonoBehaviour
	{
		public static FubenRankPanel instance;

		public static FubenRankPanel getInstance()
		{
			if (instance == null)
			{
				instance = UICreate.create<FubenRankPanel>(MainPanel.topRight, -300, -200);
				instance.name = "FubenRankPanel";
				UICreate.createLabel(instance.gameObject, LanUtil.getValue("102631"), 0, 0, 100, 30, 20).name = "lblTitle";
			}
			return instance;
		}

		public void show(bool isShow)
		{
			// Hiding keeps the instance, so getInstance returns the hidden panel rather than
			// building a new one.
			gameObject.SetActive(isShow);
		}
	}
}
