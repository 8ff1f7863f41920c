using AssemblyCSharp;

/// <summary>
/// 场景里活物（玩家、宠物、怪物）的数据：等级、血量和战斗状态
/// </summary>
public class AnData : ThingData
{
	public int lvl;
	public int hp;
	public int maxHp;
	public int speed;			//移动速度（像素/帧）
	public int colorId;			//名字颜色 id，0 为默认
	public int fight_state;		//大于 0 为战斗姿态
	public AttackVO attacking;	//正在放的技能
}
