/*
 * Data holder for one pet's details. The skill list starts empty, actionState and is_guard use 1
 * for active, and each of the three soul levels has a matching bonus value.
 */
using System.Collections.Generic;
using Proto;

/// <summary>
/// 宠物详情:id、名字、种类、资质、成长、等级、已解锁的技能格数与技能,出战与守护,
/// 攻击/命中/暴击及成长加成,天地命三魂(等级与加成),融合进度,守护时的属性转化率
/// </summary>
public class PetDetailInfoVO
{
	public long petID;
	public string petName;
	public int petTypeID;
	public int beastAbility;
	public int beastGrowth;
	public int beastLevel;
	public int skill_block;
	public List<ProtoBeastSkill> skillList = new List<ProtoBeastSkill>();
	public int actionState;		//1 出战
	public int is_guard;		//1 守护
	public int attack;
	public int hit;
	public int crite;
	public int growgrowth_attack;
	public int growth_hit;
	public int growth_crit;
	public int skySoul;
	public int earthSoul;
	public int liftSoul;
	public int skySoulValue;
	public int earthSoulValue;
	public int lifeSoulValue;
	public int conbine_value;
	public int total_value;
	public float ability_trans_rate;
}
