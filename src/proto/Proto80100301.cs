/*
 * A pack_type plus a list of ProtoPackUpdate entries that apply to that pack.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 背包格子变化(推送):背包类型(2背包 3仓库)与变化的格子
	[ProtoContract]
	public class Proto80100301
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public List<ProtoPackUpdate> update_list = new List<ProtoPackUpdate>();
	}
}
