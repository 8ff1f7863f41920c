/*
 * Support message draft reply; title, content and contact start as "", so absent ones read empty.
 */
using ProtoBuf;

namespace Proto
{
	// 客服留言草稿返回
	[ProtoContract]
	public class Proto50101901
	{
		[ProtoMember(1)]
		public int type;				//留言类型 1..4
		[ProtoMember(2)]
		public string title = "";
		[ProtoMember(3)]
		public string content = "";
		[ProtoMember(4)]
		public string contact = "";		//客服联系方式,空时用配置的
	}
}
