using System.Collections.Generic;

/// <summary>
/// 技能数据:学会的技能(技能 id -> SkillListVO)、技能方案(快捷栏每格的技能 id,0 为空)、悟性、冷却中的技能
/// </summary>
public class SkillDataCenter
{
	public static Dictionary<int, SkillListVO> skillData = new Dictionary<int, SkillListVO>();
	public static List<int> skillIDList = new List<int>();
	public static int savvy;
	// 技能里最大的法力消耗
	public static int maxMp;
	public static List<int> coolingSkills = new List<int>();

	public static bool HasData()
	{
		return skillData.Count > 0;
	}

	public static bool HasEquipped(int skillID)
	{
		return skillIDList.Contains(skillID);
	}

	public static void Reset()
	{
		skillData.Clear();
		maxMp = 0;
	}

	public static void UpdateMp(int mp)
	{
		if (mp > maxMp)
			maxMp = mp;
	}

	public static void UpdateSchemeSkill(List<int> list)
	{
		skillIDList = new List<int>(list);
	}

	public static void UpdateSchemeSkill(int index, int skillID)
	{
		while (skillIDList.Count <= index)
			skillIDList.Add(0);
		skillIDList[index] = skillID;
	}

	// 两格的技能互换
	public static void InterchangeSkill(int index1, int index2)
	{
		int id = skillIDList[index1];
		skillIDList[index1] = skillIDList[index2];
		skillIDList[index2] = id;
	}

	public static void UpgradeSkill(int skillID, int skillLvl)
	{
		SkillListVO vo;
		if (skillData.TryGetValue(skillID, out vo))
			vo.skillLvl = skillLvl;
	}

	// 技能进入(isCool)或结束冷却
	public static void SkillCool(int skillID, bool isCool)
	{
		coolingSkills.Remove(skillID);
		if (isCool)
			coolingSkills.Add(skillID);
	}
}
