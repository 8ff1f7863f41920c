using System.Collections.Generic;
using Proto;

/// <summary>
/// 宠物详情:id、名字、资质、成长、等级、已解锁的技能格数与技能
/// </summary>
public class PetDetailInfoVO
{
	public long petID;
	public string petName;
	public int beastAbility;
	public int beastGrowth;
	public int beastLevel;
	public int skill_block;
	public List<ProtoBeastSkill> skillList = new List<ProtoBeastSkill>();
}
