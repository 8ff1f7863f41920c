using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景地图层:设置里屏蔽地图时不显示
	/// </summary>
	public class GameMap : MonoBehaviour
	{
		/// <summary>
		/// 按设置显示或屏蔽地图
		/// </summary>
		public void fluencyMap()
		{
			gameObject.SetActive(!SettingData.getInstance().VoData.isShieldMap);
		}

		/// <summary>
		/// 立即画出地图(屏蔽时不画)
		/// </summary>
		public void drawNow()
		{
			fluencyMap();
		}
	}
}
