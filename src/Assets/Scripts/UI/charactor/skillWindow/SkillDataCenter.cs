/*
 * Static skill state shared by the skill window code. Scheme edits change skillIDList first, then
 * send notifications for the server request and for the equip-state update.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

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
		// Clears learned skills and maxMp only; the scheme, savvy and cooling list keep their
		// values.
		skillData.Clear();
		maxMp = 0;
	}

	public static void UpdateMp(int mp)
	{
		// maxMp only grows, e.g. 30 then 20 leaves 30.
		if (mp > maxMp)
			maxMp = mp;
	}

	public static void UpdateSchemeSkill(List<int> list)
	{
		skillIDList = new List<int>(list);
	}

	// 方案的一格换上技能(0 为卸下),告诉服务器;换下与换上的技能装备状态变了
	public static void UpdateSchemeSkill(int index, int skillID)
	{
		// Pads the scheme with empty slots up to index, e.g. index 5 on a 3-slot scheme adds three
		// 0s.
		while (skillIDList.Count <= index)
			skillIDList.Add(0);
		int old = skillIDList[index];
		skillIDList[index] = skillID;
		Hashtable data = new Hashtable();
		data["index"] = index;
		data["skillID"] = skillID;
		AppFacade.getInstance().SendNotification("sChangeScheme", data);
		// Both the removed id, possibly 0, and the new one are announced.
		AppFacade.getInstance().SendNotification("updateSkillEquipState", old);
		AppFacade.getInstance().SendNotification("updateSkillEquipState", skillID);
	}

	// 两格的技能互换,告诉服务器
	public static void InterchangeSkill(int index1, int index2)
	{
		// Both indexes must already exist; unlike UpdateSchemeSkill, this method adds no padding.
		int id = skillIDList[index1];
		skillIDList[index1] = skillIDList[index2];
		skillIDList[index2] = id;
		Hashtable data = new Hashtable();
		data["index1"] = index1;
		data["index2"] = index2;
		AppFacade.getInstance().SendNotification("sChangePos", data);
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
		// Removing first keeps each id in the list at most once.
		coolingSkills.Remove(skillID);
		if (isCool)
			coolingSkills.Add(skillID);
	}
}
