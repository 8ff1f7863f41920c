/*
 * Keeps one lazily created settings object. showUsers only changes when setUserVisible runs after
 * perpormance_level is set. Levels 0 or below behave like 1 and show 0 players, and any level
 * above 3 gives 20.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 同屏玩家显示:性能等级1全部屏蔽 2显示5个 3显示10个 4显示20个
	/// </summary>
	public class SettingControl
	{
		// 不显示
		public const int ZERO_PRIORITY = 0;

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

		// 同屏显示的其他玩家数,进入视野的玩家按它取显示优先级
		public int showUsers = 20;

		/// <summary>
		/// 按性能等级更新同屏显示的其他玩家数
		/// </summary>
		public void setUserVisible()
		{
			showUsers = perpormance_level <= 1 ? 0 : perpormance_level == 2 ? 5 : perpormance_level == 3 ? 10 : 20;
		}
	}
}
