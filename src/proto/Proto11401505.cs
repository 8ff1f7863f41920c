/*
 * Wear or remove request: the treasure id plus an action type.
 */
using ProtoBuf;

namespace Proto
{
	// 佩戴/卸下法宝:type 1佩戴 0卸下
	[ProtoContract]
	public class Proto11401505
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int type;
	}
}
