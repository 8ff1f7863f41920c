/*
 * Reply after a league donation: the new contribution, plus gold, bind_copper and copper amounts.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟捐献返回
	[ProtoContract]
	public class Proto50100618
	{
		[ProtoMember(1)]
		public int contribution;			//捐献后的贡献
		[ProtoMember(2)]
		public int gold;
		[ProtoMember(3)]
		public int bind_copper;
		[ProtoMember(4)]
		public int copper;
	}
}
