/*
 * Stamina purchase request carrying the quantity to buy.
 */
using ProtoBuf;

namespace Proto
{
	// 买体力
	[ProtoContract]
	public class Proto10400912
	{
		[ProtoMember(1)]
		public int num;
	}
}
