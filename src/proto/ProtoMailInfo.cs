/*
 * Protobuf summary of one mail: id, type, sender name, title, send time, read and attachment
 * flags, and minutes left. The name and title have no initializer and may be null.
 */
using ProtoBuf;

namespace Proto
{
	// 邮件列表中的一封邮件
	[ProtoContract]
	public class ProtoMailInfo
	{
		[ProtoMember(1)]
		public long mail_id;
		[ProtoMember(2)]
		public int mail_type;			//301个人邮件,302系统邮件
		[ProtoMember(3)]
		public string role_name;
		[ProtoMember(4)]
		public string mail_title;
		[ProtoMember(5)]
		public int mail_time;
		[ProtoMember(6)]
		public int has_read;			//1 已读
		[ProtoMember(7)]
		public int has_attach;			//1 有附件
		[ProtoMember(8)]
		public int left_minute;
	}
}
