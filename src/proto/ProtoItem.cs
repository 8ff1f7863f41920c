/*
 * Protobuf item record: id, slot index, amount, bind flag, and an equipment block that is null
 * when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 物品
	[ProtoContract]
	public class ProtoItem
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int index;
		[ProtoMember(3)]
		public int amount;
		[ProtoMember(4)]
		public int bind;
		[ProtoMember(5)]
		public ProtoEquip equipment;
	}
}
