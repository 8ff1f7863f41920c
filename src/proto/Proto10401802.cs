/*
 * Divination request; all set to 1 uses every remaining try.
 */
using ProtoBuf;

namespace Proto
{
	// 占卜:占一次或把剩下的全占(all 为 1)
	[ProtoContract]
	public class Proto10401802
	{
		[ProtoMember(1)]
		public int all;
	}
}
