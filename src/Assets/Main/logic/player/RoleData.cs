namespace AssemblyCSharp
{
	/// <summary>
	/// 角色数据
	/// </summary>
	public class RoleData
	{
		public long roleId;
		public string nickname = "";
		public int career;
		public int gender;
		public int lvl;
		public int vipType;
		public int sceneId;
		public int serverId;
		public FactionVo factionVo = new FactionVo();
		public MoneyVO moneyData = new MoneyVO();
	}
}
