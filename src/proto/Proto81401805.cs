/*
 * Protobuf message with a single show flag for the gift icon.
 */
using ProtoBuf;

namespace Proto
{
	// 爱心礼包图标:show 1显示
	[ProtoContract]
	public class Proto81401805
	{
		[ProtoMember(1)]
		public int show;
	}
}
