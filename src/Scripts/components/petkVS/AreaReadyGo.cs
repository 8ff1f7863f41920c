/*
 * Lazy singleton under the main UI that holds the Ready Go image. OnDestroy clears instance, so
 * the next getInstance builds a fresh one.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 对战开始时屏幕中央的 "Ready Go"，片刻后消失
	/// </summary>
	public class AreaReadyGo : MonoBehaviour
	{
		private static AreaReadyGo instance;
		private const float SHOW_TIME = 1.5f;

		public static AreaReadyGo getInstance()
		{
			if (instance == null)
			{
				instance = UICreate.create<AreaReadyGo>(DataUtils.getMainUIGo);
				instance.name = "AreaReadyGo";
				UICreate.createUIAtlasSimpleBg(instance.gameObject, UrlManager.ModuleAtlasPath("peakVS2", "readygo", "uiatlas"), 0, 0);
			}
			return instance;
		}

		public void showWindow()
		{
			gameObject.SetActive(true);
			// Cancelling first restarts the 1.5 second timer when the image is shown again before
			// it hides.
			CancelInvoke("hide");
			Invoke("hide", SHOW_TIME);
		}

		void hide()
		{
			gameObject.SetActive(false);
		}

		void OnDestroy()
		{
			instance = null;
		}
	}
}
