/*
 * Protobuf message of three int fields tagged 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 邮件附件
	[ProtoContract]
	public class MailAttach
	{
		[ProtoMember(1)]
		public int mail_index;
		[ProtoMember(2)]
		public int pack_index;
		[ProtoMember(3)]
		public int pack_amount;
	}
}
