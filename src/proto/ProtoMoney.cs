/*
 * Protobuf record with three money balances held as ints.
 */
using ProtoBuf;

namespace Proto
{
	// 钱:元宝、铜币、绑定铜币
	[ProtoContract]
	public class ProtoMoney
	{
		[ProtoMember(1)]
		public int gold;
		[ProtoMember(2)]
		public int copper;
		[ProtoMember(3)]
		public int bind_copper;
	}
}
