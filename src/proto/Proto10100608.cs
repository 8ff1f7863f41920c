/*
 * Log request that asks for a single page by its index.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟日志
	[ProtoContract]
	public class Proto10100608
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
