/*
 * Paged request for the leagues the player may enter.
 */
using ProtoBuf;

namespace Proto
{
	// 可进入的仙盟列表
	[ProtoContract]
	public class Proto10100633
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
