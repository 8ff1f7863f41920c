/*
 * Support message; title and content start empty, and is_submit chooses draft or send.
 */
using ProtoBuf;

namespace Proto
{
	// 提交客服留言(或存草稿)
	[ProtoContract]
	public class Proto10101902
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public string title = "";
		[ProtoMember(3)]
		public string content = "";
		[ProtoMember(4)]
		public int is_submit;			//1 提交 0 存草稿
	}
}
