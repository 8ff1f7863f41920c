/*
 * Keeps one info panel under MainPanel.topRight. The first getInstance call creates it at (-300,
 * -200) with a title label; show toggles its GameObject.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 帮派战场里的信息面板（挂在主界面右上）
	/// </summary>
	public class FactionWarInfoPanel : MonoBehaviour
	{
		public static FactionWarInfoPanel thisInstance;

		public static FactionWarInfoPanel getInstance()
		{
			// Unity's null check is also true after the panel is destroyed, so a new one is built
			// then.
			if (thisInstance == null)
			{
				thisInstance = UICreate.create<FactionWarInfoPanel>(MainPanel.topRight, -300, -200);
				thisInstance.name = "FactionWarInfoPanel";
				UICreate.createLabel(thisInstance.gameObject, LanUtil.getValue("102632"), 0, 0, 100, 30, 20).name = "lblTitle";
			}
			return thisInstance;
		}

		public void show(bool isShow)
		{
			gameObject.SetActive(isShow);
		}
	}
}
