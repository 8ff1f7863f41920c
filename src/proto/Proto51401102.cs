/*
 * A single int id, which is zero when omitted from the payload.
 */
using ProtoBuf;

namespace Proto
{
	// 成就奖励已领:成就编号
	[ProtoContract]
	public class Proto51401102
	{
		[ProtoMember(1)]
		public int id;
	}
}
