/*
 * Mail send request: recipient by name, title, body, gold, copper and attachments.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 发送邮件
	[ProtoContract]
	public class Proto11400307
	{
		[ProtoMember(1)]
		public string receiver_name;
		[ProtoMember(2)]
		public string mail_title;
		[ProtoMember(3)]
		public string mail_content;
		[ProtoMember(4)]
		public int mail_gold;
		[ProtoMember(5)]
		public int mail_copper;
		/// <summary>
		/// Starts empty, so a mail with no attachments writes no entries for field 6.
		/// </summary>
		[ProtoMember(6)]
		public List<MailAttach> attach_list = new List<MailAttach>();
	}
}
