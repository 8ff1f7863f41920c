/*
 * Carries one int, result_id, which is zero when not sent.
 */
using ProtoBuf;

namespace Proto
{
	// 坐骑装备合成(回复):合成出的装备id
	[ProtoContract]
	public class Proto51400411
	{
		[ProtoMember(1)]
		public int result_id;
	}
}
