/*
 * Protobuf message wrapping one ProtoDivineRecord; the record is null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 占卜记录推送:谁占得了什么
	[ProtoContract]
	public class Proto80401801
	{
		[ProtoMember(1)]
		public ProtoDivineRecord record;
	}
}
