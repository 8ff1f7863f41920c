/*
 * A single int lucky field under tag 1, zero by default.
 */
using ProtoBuf;

namespace Proto
{
	// 抄书幸运值
	[ProtoContract]
	public class Proto51400513
	{
		[ProtoMember(1)]
		public int lucky;
	}
}
