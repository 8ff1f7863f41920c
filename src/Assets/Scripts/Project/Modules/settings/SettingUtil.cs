/*
 * Reads the help config as a dictionary and applies the mute state from SettingData's shared
 * SettingVO. rSetting must be called again after VoData changes, and it leaves the volumes alone.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 设置的应用;帮助配置(Resources/config/help.json)
	/// </summary>
	public class SettingUtil
	{
		public static Dictionary<string, object> getConfig()
		{
			return ConfigManager.getInstance().getMiniJson("help") as Dictionary<string, object>;
		}

		/// <summary>
		/// 声音设置生效:音乐和音效都关闭时静音
		/// </summary>
		public static void rSetting()
		{
			SettingVO vo = SettingData.getInstance().VoData;
			AudioUtil.setAllMute(!vo.IsMusic && !vo.IsSound_Effect);
		}
	}
}
