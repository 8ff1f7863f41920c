/*
 * Attachment claim request naming the mail by its 64-bit id.
 */
using ProtoBuf;

namespace Proto
{
	// 提取附件
	[ProtoContract]
	public class Proto11400304
	{
		[ProtoMember(1)]
		public long mail_id;
	}
}
