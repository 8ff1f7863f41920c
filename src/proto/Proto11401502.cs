/*
 * Activation request naming the treasure by its id.
 */
using ProtoBuf;

namespace Proto
{
	// 激活法宝
	[ProtoContract]
	public class Proto11401502
	{
		[ProtoMember(1)]
		public int id;
	}
}
