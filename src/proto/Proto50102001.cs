/*
 * msg holds message bytes that need their own decode; it is null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 炫耀发到频道里的样子:炫耀类型与物品消息体(Proto10001/10002/10003)
	[ProtoContract]
	public class Proto50102001
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public byte[] msg;
	}
}
