/*
 * Protobuf message for one title, with four fields tagged 1 to 4 on the wire.
 */
using ProtoBuf;

namespace Proto
{
	// 一个称号:id、是否已获得(1 已获得)、是否正在使用、剩余秒数(0 永久)
	[ProtoContract]
	public class ProtoTitle
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int type;
		[ProtoMember(3)]
		public int is_current;
		[ProtoMember(4)]
		public int left_time;
	}
}
