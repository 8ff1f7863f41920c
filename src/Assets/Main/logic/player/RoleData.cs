namespace AssemblyCSharp
{
	/// <summary>
	/// 角色数据
	/// </summary>
	public class RoleData : UsData
	{
		public int serverId;
		public MoneyVO moneyData = new MoneyVO();
		public FriendListVO friendList = new FriendListVO();	//好友与黑名单
		public float damage;		//伤害加成率
		public float reduction;		//伤害减免率
		public long exp;			//当前经验
		public TeamVo teamVo = new TeamVo();	//队伍
	}
}
