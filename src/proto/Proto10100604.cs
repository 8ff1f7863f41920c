/*
 * Single-field request naming which league's pending application to drop.
 */
using ProtoBuf;

namespace Proto
{
	// 取消申请
	[ProtoContract]
	public class Proto10100604
	{
		[ProtoMember(1)]
		public int league_index;
	}
}
