/*
 * Directed practice request carrying a single direction type.
 */
using ProtoBuf;

namespace Proto
{
	// 定向运功:只聚灵气(0)或仙气(1)
	[ProtoContract]
	public class Proto11402202
	{
		[ProtoMember(1)]
		public int direct_type;
	}
}
