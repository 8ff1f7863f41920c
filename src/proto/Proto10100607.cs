/*
 * Member list request for one page, with the page index in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟成员列表
	[ProtoContract]
	public class Proto10100607
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
