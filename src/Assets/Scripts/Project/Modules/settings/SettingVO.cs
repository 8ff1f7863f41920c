namespace AssemblyCSharp
{
	/// <summary>
	/// 系统设置:声音、画质、屏蔽项、公告
	/// </summary>
	public class SettingVO
	{
		// 用户中心按钮的文字
		public static string UserCenterTxtStr = "";

		public bool IsMusic = true;
		public float Volume = 1f;
		public bool IsSound_Effect = true;
		public float Effect_Volume = 1f;
		// 画质:1流畅 2平衡 3精美
		public int gameExpress = 2;
		public bool IsAutoAdjustExpress = false;
		public bool isFluency = false;
		public bool ShowAttack = true;

		public bool isShieldWing = false;
		public bool isShieldEffect = false;
		public bool isShieldPet = false;
		public bool isShieldRoleTitle = false;
		public bool isShieldMonsterName = false;
		public bool isShieldToolName = false;
		public bool isShieldSelfEffect = false;
		public bool isShieldMap = false;
		public bool isShieldTalisman = false;
		public bool isShieldIntensifyRing = false;
		public bool isShieldMasterpiece = false;

		// 同屏玩家:全部屏蔽/显示5、10、20个
		public bool isShieldAllPlayer = false;
		public bool isShowFivePlayer = false;
		public bool isShowTenPlayer = false;
		public bool isShowTwentyPlayer = true;

		public bool IsOpenAnnouncement = false;
		public bool isAnnounceFlash = false;
	}
}
