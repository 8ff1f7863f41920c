/*
 * A single int level field, which is zero when the sender omits it.
 */
using ProtoBuf;

namespace Proto
{
	// 等级奖励已领:等级
	[ProtoContract]
	public class Proto51401452
	{
		[ProtoMember(1)]
		public int level;
	}
}
