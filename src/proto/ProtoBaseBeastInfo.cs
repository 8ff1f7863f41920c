/*
 * Protobuf summary of one pet in a list: id, sort, name, ability, growth, power, action and guard
 * states. ProtoBeastInfo shares several of these fields under different tag numbers, so the two
 * messages cannot be swapped on the wire.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物列表里的一只宠物:id、种类(小于10为占位:1 未开启,2 尚未拥有)、名字、资质、成长、战力、出战、守护
	[ProtoContract]
	public class ProtoBaseBeastInfo
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public int beast_sort;
		[ProtoMember(3)]
		public string beast_name;
		[ProtoMember(4)]
		public int ability;
		[ProtoMember(5)]
		public int beast_growth;
		[ProtoMember(6)]
		public int beast_force;
		[ProtoMember(7)]
		public int action_state;
		[ProtoMember(8)]
		public int guard;
	}
}
