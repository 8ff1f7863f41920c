/*
 * Breeding info request naming the pet by beast_id.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物培育信息
	[ProtoContract]
	public class Proto11400507
	{
		[ProtoMember(1)]
		public long beast_id;
	}
}
