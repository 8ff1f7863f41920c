/*
 * Protobuf record for one convoy cart: type, id, position in x and y, and owner name.
 */
using ProtoBuf;

namespace Proto
{
	// 阵营商车
	[ProtoContract]
	public class ProtoLeagueCar
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public long id;
		[ProtoMember(3)]
		public int x;
		[ProtoMember(4)]
		public int y;
		[ProtoMember(5)]
		public string name = "";			//所属阵营
	}
}
