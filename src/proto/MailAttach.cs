using ProtoBuf;

namespace Proto
{
	// 邮件附件
	[ProtoContract]
	public class MailAttach
	{
	}
}
