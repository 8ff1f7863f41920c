/*
 * A beast id and an int action, both zero if omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物守护
	[ProtoContract]
	public class Proto51400523
	{
		[ProtoMember(1)]
		public long beast;
		[ProtoMember(2)]
		public int action;
	}
}
