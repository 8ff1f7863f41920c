using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 同屏玩家显示:按性能等级(1全部屏蔽 2显示5个 3显示10个 4显示20个)设置其他玩家的显示优先级
	/// </summary>
	public class SettingControl
	{
		// 不显示
		public const int ZERO_PRIORITY = 0;
		public const int SHOW_PRIORITY = 1;

		private static SettingControl instance;

		public int perpormance_level = 4;
		// 是否显示攻击特效
		public bool activities_perpormance = true;

		public static SettingControl getInstance()
		{
			if (instance == null)
				instance = new SettingControl();
			return instance;
		}

		public int maxShowUsers
		{
			get { return perpormance_level <= 1 ? 0 : perpormance_level == 2 ? 5 : perpormance_level == 3 ? 10 : 20; }
		}

		public void setUserVisible()
		{
			int shown = 0;
			foreach (UserPlayer user in Object.FindObjectsOfType<UserPlayer>())
			{
				if (user == GlobalVar.player) continue;
				user.setPerformanceVisible(shown < maxShowUsers ? SHOW_PRIORITY : ZERO_PRIORITY);
				shown++;
			}
		}
	}
}
