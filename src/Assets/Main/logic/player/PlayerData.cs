namespace AssemblyCSharp
{
	/// <summary>
	/// 当前玩家的数据
	/// </summary>
	public class PlayerData
	{
		private static PlayerData instance;

		public RoleData data = new RoleData();

		public static PlayerData getInstance()
		{
			if (instance == null)
				instance = new PlayerData();
			return instance;
		}
	}
}
