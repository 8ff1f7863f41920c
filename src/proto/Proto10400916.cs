/*
 * Revive info request; type selects which revive option to describe.
 */
using ProtoBuf;

namespace Proto
{
	// 副本复活信息
	[ProtoContract]
	public class Proto10400916
	{
		[ProtoMember(1)]
		public int type;
	}
}
