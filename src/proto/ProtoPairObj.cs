/*
 * Protobuf generic pair of two ints, an id and a value.
 */
using ProtoBuf;

namespace Proto
{
	// 键值对
	[ProtoContract]
	public class ProtoPairObj
	{
		[ProtoMember(1)]
		public int obj_id;
		[ProtoMember(2)]
		public int obj_value;
	}
}
