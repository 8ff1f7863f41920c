/// <summary>
/// 别人炫耀的东西:炫耀类型(10001 装备 10002 道具 10003 时装)与物品消息体(Proto10001/10002/10003)
/// </summary>
public class FlauntVO
{
	public int type;
	public byte[] msg;
}
