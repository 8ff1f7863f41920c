/*
 * Protobuf message with one string at tag 1, defaulting to empty.
 */
using ProtoBuf;

namespace Proto
{
	// 按名字查找玩家
	[ProtoContract]
	public class Proto10100167
	{
		[ProtoMember(1)]
		public string name = "";
	}
}
