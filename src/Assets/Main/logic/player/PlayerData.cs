/*
 * A lazily created singleton holding the current player's RoleData and a map from skill id to
 * attack distance. baseSkill is recomputed from the career on every read.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 当前玩家的数据
	/// </summary>
	public class PlayerData
	{
		private static PlayerData instance;

		public RoleData data = new RoleData();
		public Dictionary<int, int> skill_attack_dis = new Dictionary<int, int>();	//技能 id -> 攻击距离

		// 本职业的普攻
		public int baseSkill
		{
			get { return SkillUtil.getBaseSkill(data.career); }
		}

		public static PlayerData getInstance()
		{
			if (instance == null)
				instance = new PlayerData();
			return instance;
		}
	}
}
