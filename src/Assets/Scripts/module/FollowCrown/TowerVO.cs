using System.Collections.Generic;

/// <summary>
/// 镇魔塔的一层：对应组队副本 28100 的一个难度
/// </summary>
public class TowerVO
{
	public int select;			//第几层（难度 0-3）
	public int fubenId;			//进入的副本 id
	public string name;
	public int lvl;				//需要的等级
	public List<object> award;	//奖励 [{id, bind}]
}
