/*
 * Tracks the skill the player will cast and the time of the last cast. Non-basic skills also start
 * cooldown on the skill data and the icon panel, and schedule attackEnd on the default frame
 * timer.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 战斗控制
/// </summary>
public class FightControl
{
	public static bool can_send_attack = true;	//能否向服务器发攻击
	public static float attackTime;				//上次放技能的时间
	public const float STOP_INTERVAL = 0.5f;	//两次放技能的最短间隔（秒）

	public int skillId;		//自己要放的技能

	/// <summary>
	/// 场景里这个 id 的物件是不是采集物
	/// </summary>
	public static bool canCollect(string thingId)
	{
		ThingPlayer thing = ThingUtil.getThingById(long.Parse(thingId));
		return thing != null && thing.data.category == "collect";
	}

	/// <summary>
	/// 放技能：记下要放的技能；主动技能进入冷却，放完前别的技能不能用
	/// </summary>
	public void useSkill(int id)
	{
		skillId = id;
		attackTime = Time.realtimeSinceStartup;
		// Basic attacks stop here: they record the skill and the time but start no cooldown.
		if (SkillUtil.isBase(id))
			return;
		SkillDataCenter.SkillCool(id, true);
		SkillIconPanel.getInstance().SkillCool(id);
		// (int)(0.5 * 30) = 15 timer frames.
		FrameTimerManager.getInstance("default").add((int)(STOP_INTERVAL * 30), 1, attackEnd);
	}

	private void attackEnd()
	{
		SkillIconPanel.getInstance().SetSkillIsAttacking(0, false);
	}

	/// <summary>
	/// 换回本职业的普攻
	/// </summary>
	public void setBasicSkill()
	{
		skillId = SkillUtil.getBaseSkill(PlayerData.getInstance().data.career);
	}
}
