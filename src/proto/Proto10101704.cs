/*
 * Wine gift request: recipient role id and how many to give.
 */
using ProtoBuf;

namespace Proto
{
	// 结义:赠送结义御酒
	[ProtoContract]
	public class Proto10101704
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public int count;
	}
}
