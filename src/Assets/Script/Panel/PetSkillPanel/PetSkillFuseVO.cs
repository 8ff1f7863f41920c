/// <summary>
/// 宠物技能融合时拖入的技能
/// </summary>
public class PetSkillFuseVO
{
}
