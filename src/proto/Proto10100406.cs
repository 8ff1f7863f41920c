/*
 * Protobuf message with int fuben_id at tag 1 and int type at tag 2.
 */
using ProtoBuf;

namespace Proto
{
	// 进组队副本
	[ProtoContract]
	public class Proto10100406
	{
		[ProtoMember(1)]
		public int fuben_id;
		[ProtoMember(2)]
		public int type;
	}
}
