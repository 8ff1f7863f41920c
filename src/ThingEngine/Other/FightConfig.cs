namespace AssemblyCSharp
{
	/// <summary>
	/// 战斗状态：选中的目标、最后打自己的角色
	/// </summary>
	public class FightConfig
	{
		public static long selectedId;		//选中的目标 id，0 为没选
		public static long lastAttackerId;	//最后攻击自己的角色 id
		/// <summary>
		/// Starts true, so skills are allowed until something sets it false.
		/// </summary>
		public static bool canUseSkill = true;	//能否放技能(传送中不能)
	}
}
