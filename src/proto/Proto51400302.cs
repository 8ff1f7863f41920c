/*
 * Full mail detail: sender, title and content strings, four currency amounts, the attached goods
 * and the remaining minutes.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 邮件详细返回
	[ProtoContract]
	public class Proto51400302
	{
		[ProtoMember(1)]
		public long mail_id;
		[ProtoMember(2)]
		public int mail_type;
		/// <summary>
		/// String fields stay null, not empty, when the sender omits them.
		/// </summary>
		[ProtoMember(3)]
		public string role_name;
		[ProtoMember(4)]
		public int sender_vip;
		[ProtoMember(5)]
		public string mail_title;
		[ProtoMember(6)]
		public string mail_content;
		/// <summary>
		/// gold, coupon, copper and bind_copper are separate ints in tags 7 to 10.
		/// </summary>
		[ProtoMember(7)]
		public int gold;
		[ProtoMember(8)]
		public int coupon;
		[ProtoMember(9)]
		public int copper;
		[ProtoMember(10)]
		public int bind_copper;
		[ProtoMember(11)]
		public List<ProtoItem> goods_list = new List<ProtoItem>();
		[ProtoMember(12)]
		public int left_minute;
	}
}
