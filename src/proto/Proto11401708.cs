/*
 * Advance request: pre_act_id plus an auto-buy flag.
 */
using ProtoBuf;

namespace Proto
{
	// 仙器升阶
	[ProtoContract]
	public class Proto11401708
	{
		[ProtoMember(1)]
		public int pre_act_id;
		[ProtoMember(2)]
		public int auto_buy;
	}
}
