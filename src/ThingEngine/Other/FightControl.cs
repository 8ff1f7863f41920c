using AssemblyCSharp;

/// <summary>
/// 战斗控制
/// </summary>
public class FightControl
{
	public static bool can_send_attack = true;	//能否向服务器发攻击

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
	/// 换回本职业的普攻
	/// </summary>
	public void setBasicSkill()
	{
		skillId = SkillUtil.getBaseSkill(PlayerData.getInstance().data.career);
	}
}
