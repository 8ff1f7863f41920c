/// <summary>
/// 在聊天频道炫耀物品:频道、私聊对象、物品id、所在背包与格子、炫耀类型(10001装备 10002道具 10003时装)
/// </summary>
public class FlauntSendVO
{
	public int channel;
	public long roleID;
	public int goods_id;
	public int pack_type;
	public int index;
	public int type;
}
