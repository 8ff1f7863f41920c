/*
 * Shows a win or lose sprite on the main UI for three seconds. getInstance lazily creates the
 * single AreaKo, and showWindow swaps the sprite and restarts the timer. close clears the static
 * instance and destroys the object, so a later call creates a fresh AreaKo.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 对决结束时的胜负图，显示3秒
	/// </summary>
	public class AreaKo : MonoBehaviour
	{
		private static AreaKo instance;
		private UISprite koImage;

		public static AreaKo getInstance()
		{
			if (instance == null)
			{
				instance = UICreate.create<AreaKo>(DataUtils.getMainUIGo, 0, 0, 0);
				instance.gameObject.name = "AreaKo";
			}
			return instance;
		}

		public void showWindow(bool isWin)
		{
			if (koImage == null)
			{
				koImage = UICreate.createUISprite(gameObject, isWin ? "areaWin" : "areaLose", 0, 0);
				koImage.name = "koImage";
			}
			koImage.spriteName = isWin ? "areaWin" : "areaLose";
			CancelInvoke("close");
			Invoke("close", 3f);
		}

		private void close()
		{
			instance = null;
			Destroy(gameObject);
		}
	}
}
