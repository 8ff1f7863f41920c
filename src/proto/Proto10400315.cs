/*
 * Guard ranking request for the page at page_index.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟守护排行
	[ProtoContract]
	public class Proto10400315
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
