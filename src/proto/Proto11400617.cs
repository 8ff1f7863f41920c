/*
 * Gem request; operate picks the action, and the src and des fields describe the two gems with
 * their bind status.
 */
using ProtoBuf;

namespace Proto
{
	// 宝石镶嵌(请求):operate 1镶嵌 2卸下 3替换
	[ProtoContract]
	public class Proto11400617
	{
		[ProtoMember(1)]
		public int operate;
		[ProtoMember(2)]
		public int jewel_src_id;
		[ProtoMember(3)]
		public int src_bind_status;
		[ProtoMember(4)]
		public int jewel_des_id;
		[ProtoMember(5)]
		public int des_bind_status;
		/// <summary>
		/// Fields 6 to 8 locate the equipment holding the gem.
		/// </summary>
		[ProtoMember(6)]
		public int equip_id;
		[ProtoMember(7)]
		public int equip_type;
		[ProtoMember(8)]
		public int equip_index;
		[ProtoMember(9)]
		public int is_special_hole;
	}
}
