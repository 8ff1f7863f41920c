/*
 * Query for one title's details, keyed by the title id.
 */
using ProtoBuf;

namespace Proto
{
	// 一个称号的信息
	[ProtoContract]
	public class Proto10101105
	{
		[ProtoMember(1)]
		public int id;
	}
}
