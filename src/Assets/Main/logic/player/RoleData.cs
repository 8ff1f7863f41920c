namespace AssemblyCSharp
{
	/// <summary>
	/// 角色数据
	/// </summary>
	public class RoleData : PlayerVO
	{
		public int serverId;
		public FriendListVO friendList = new FriendListVO();	//好友与黑名单
		public float damage;		//伤害加成率
		public float reduction;		//伤害减免率
		public long exp;			//当前经验
		public int attack_lower;	//攻击
		public int attack_upper;
		public int defence_lower;	//防御
		public int defence_upper;
		public int hit;				//命中
		public int dodge;			//闪避
		public int crit;			//暴击
		public int toughness;		//韧性
		public int lucky;			//幸运
		public int killValue;		//杀戮值
		public int fighting;		//战力
		public TeamVo teamVo = new TeamVo();	//队伍
	}
}
