using System.Collections;

/// <summary>
/// 任务奖励
/// </summary>
public class TaskAwardVO
{
	public ArrayList goods = new ArrayList();	//物品 TaskGoodVO
	public int gold;			//元宝
	public int gift;			//礼券(充值)
	public int copper;			//铜币
	public int b_copper;		//寄售银币
	public int experience;		//经验
	public int anima;			//精气
}
