/*
 * Mail detail request naming the mail by its 64-bit id.
 */
using ProtoBuf;

namespace Proto
{
	// 邮件详细
	[ProtoContract]
	public class Proto11400302
	{
		[ProtoMember(1)]
		public long mail_id;
	}
}
