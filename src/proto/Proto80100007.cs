/*
 * Four currency ints, gold, bind_gold, copper and bind_copper, each zero when omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 推送:角色的钱(进游戏时与每次变化时)
	[ProtoContract]
	public class Proto80100007
	{
		[ProtoMember(1)]
		public int gold;
		[ProtoMember(2)]
		public int bind_gold;
		[ProtoMember(3)]
		public int copper;
		[ProtoMember(4)]
		public int bind_copper;
	}
}
