/*
 * Donation request: currency kind, amount and a broadcast flag, in fields 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟捐献
	[ProtoContract]
	public class Proto10100618
	{
		[ProtoMember(1)]
		public int donate_type;			//0 铜钱，1 元宝
		[ProtoMember(2)]
		public int count;
		[ProtoMember(3)]
		public int broadcast_flag;
	}
}
