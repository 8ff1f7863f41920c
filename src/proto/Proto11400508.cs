/*
 * Breeding request naming the pet to breed by its id.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物培育
	[ProtoContract]
	public class Proto11400508
	{
		[ProtoMember(1)]
		public long beast_id;
	}
}
