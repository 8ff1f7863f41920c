/*
 * Protobuf record naming who got which item, and how many.
 */
using ProtoBuf;

namespace Proto
{
	// 开宝箱记录:谁开出了什么
	[ProtoContract]
	public class ProtoDivineRecord
	{
		[ProtoMember(1)]
		public string name;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int amount;
	}
}
