/*
 * A mail list reply holding ProtoMailInfo entries plus a separate deposit_mail_amount count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 邮件列表返回
	[ProtoContract]
	public class Proto51400301
	{
		[ProtoMember(1)]
		public List<ProtoMailInfo> mail_list = new List<ProtoMailInfo>();
		[ProtoMember(2)]
		public int deposit_mail_amount;
	}
}
