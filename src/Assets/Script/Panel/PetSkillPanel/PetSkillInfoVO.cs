/// <summary>
/// 炫耀/提示里的宠物技能:类型与技能
/// </summary>
public class PetSkillInfoVO
{
	public int type;
	public Proto.ProtoBeastSkill petskillInfo;
}
