/*
 * Spirit request naming the pet by beast_id in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物灵魄
	[ProtoContract]
	public class Proto11400514
	{
		[ProtoMember(1)]
		public long beast_id;
	}
}
