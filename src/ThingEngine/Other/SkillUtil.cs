namespace AssemblyCSharp
{
	/// <summary>
	/// 技能工具。人物技能 id 为 41 + 职业 + 职业 + 类型 + 序号（4 位），普攻是主动技能（类型 1）的第 1 个
	/// </summary>
	public class SkillUtil
	{
		public static int getBaseSkill(int career)
		{
			return 410000000 + career * 1100000 + 10001;
		}

		/// <summary>
		/// 是不是普攻
		/// </summary>
		public static bool isBase(int skillId)
		{
			return skillId == getBaseSkill(skillId / 1000000 % 10);
		}

		/// <summary>
		/// 是不是被动技能（类型 2）
		/// </summary>
		public static bool isPassive(int skillId)
		{
			return skillId / 10000 % 10 == 2;
		}

		/// <summary>
		/// 是不是群攻技能(技能配置的 isMulit 为 1)
		/// </summary>
		public static bool isMulit(int skillId)
		{
			return JsonUtil.getInt(SkillConfig.getConfig(), skillId + ".isMulit") == 1;
		}
	}
}
