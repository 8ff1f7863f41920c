/*
 * Protobuf message with a single int type at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 可招募的助战
	[ProtoContract]
	public class Proto10100416
	{
		[ProtoMember(1)]
		public int type;
	}
}
