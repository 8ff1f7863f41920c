/// <summary>
/// 宠物技能的炫耀信息:类型、技能、技能id、宠物id、是否显示技能按钮
/// </summary>
public class PetSkillVO
{
	public int type;
	public PetSkillInfoVO petskillvo;
	public int skillId;
	/// <summary>
	/// A long, matching the long pet ids used in MountAndPetDataCenter.
	/// </summary>
	public long beastId;
	public bool isSkillBtn;
}
