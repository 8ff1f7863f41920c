/*
 * One lazily created holder whose VoData is the shared SettingVO that the other settings code
 * reads.
 */
namespace AssemblyCSharp
{
	/// <summary>
	/// 当前的系统设置
	/// </summary>
	public class SettingData
	{
		private static SettingData instance;

		public SettingVO VoData = new SettingVO();

		public static SettingData getInstance()
		{
			if (instance == null)
				instance = new SettingData();
			return instance;
		}
	}
}
