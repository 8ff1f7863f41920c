/*
 * Protobuf row for the hunter panel: name, count, and an item position in x and y.
 */
using ProtoBuf;

namespace Proto
{
	// 猎魔面板的一行:名字、数量,道具所在的点(x 为 -1 时没有)
	[ProtoContract]
	public class ProtoHunterItem
	{
		[ProtoMember(1)]
		public string name;
		[ProtoMember(2)]
		public int num;
		[ProtoMember(3)]
		public int x;
		[ProtoMember(4)]
		public int y;
	}
}
