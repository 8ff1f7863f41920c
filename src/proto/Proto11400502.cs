/*
 * Pet detail request naming the pet by beast_id.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物详情
	[ProtoContract]
	public class Proto11400502
	{
		[ProtoMember(1)]
		public long beast_id;
	}
}
