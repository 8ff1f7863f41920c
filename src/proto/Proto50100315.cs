/*
 * Reply after opening warehouse slots, carrying only the new count.
 */
using ProtoBuf;

namespace Proto
{
	// 开启仓库格子(回复):开启后的格子数
	[ProtoContract]
	public class Proto50100315
	{
		[ProtoMember(1)]
		public int open_count;
	}
}
