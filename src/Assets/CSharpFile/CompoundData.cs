/*
 * Plain data for one entry in the compound list. needItem starts as an empty list rather than
 * null.
 */
using System.Collections.Generic;
using Proto;

/// <summary>
/// 合成列表的一项:合成出的物品、绑定、合成类型、需要的材料(物品id -> 数量)与背包材料够合成的次数
/// </summary>
public class CompoundData
{
	public int id;
	public int bind;
	public int type;
	public int count;
	public List<ProtoPairObj> needItem = new List<ProtoPairObj>();
}
