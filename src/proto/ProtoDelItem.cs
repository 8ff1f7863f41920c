/*
 * Protobuf record with the index of one removed slot.
 */
using ProtoBuf;

namespace Proto
{
	// 卸下的格子
	[ProtoContract]
	public class ProtoDelItem
	{
		[ProtoMember(1)]
		public int del_index;
	}
}
