/*
 * BOSS list request for the floor given in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// BOSS 一页的列表
	[ProtoContract]
	public class Proto10401601
	{
		[ProtoMember(1)]
		public int floor;
	}
}
