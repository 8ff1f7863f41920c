/*
 * Proposal request carrying only the chosen wedding type value.
 */
using ProtoBuf;

namespace Proto
{
	// 结婚:求婚(婚礼类型 1-3)
	[ProtoContract]
	public class Proto10101401
	{
		[ProtoMember(1)]
		public int type;
	}
}
