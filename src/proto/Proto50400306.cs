/*
 * Personal battle info reply: one page of roles with its index and total page count, plus the
 * player's own entry.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 天地宝库个人对战信息返回
	[ProtoContract]
	public class Proto50400306
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoLMRole> role_set = new List<ProtoLMRole>();
		/// <summary>
		/// self_role has no initializer, so it is null when absent; check before use.
		/// </summary>
		[ProtoMember(4)]
		public ProtoLMRole self_role;
	}
}
