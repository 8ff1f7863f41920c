/*
 * Protobuf message of seven int fields, tags 1 to 7, covering type, page, level, colour, sort and
 * price; unset ones stay 0.
 */
using ProtoBuf;

namespace Proto
{
	// 拍卖查询
	[ProtoContract]
	public class Proto10100501
	{
		[ProtoMember(1)]
		public int main_type;
		[ProtoMember(2)]
		public int sub_type;
		[ProtoMember(3)]
		public int page_index;
		[ProtoMember(4)]
		public int level;
		[ProtoMember(5)]
		public int color;
		[ProtoMember(6)]
		public int sort_type;
		[ProtoMember(7)]
		public int price;
	}
}
