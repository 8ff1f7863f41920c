/*
 * Protobuf message naming the killer; the name has no initializer and may be null.
 */
using ProtoBuf;

namespace Proto
{
	// 被玩家击杀
	[ProtoContract]
	public class Proto80401102
	{
		[ProtoMember(1)]
		public string killer_name;
	}
}
