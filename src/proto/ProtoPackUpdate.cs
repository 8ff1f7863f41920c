/*
 * Protobuf record of one slot change: an action code and the affected item.
 */
using ProtoBuf;

namespace Proto
{
	// 一个格子的变化:0新增 1数量变化 2删除;item为格子里的物品(删除时只看index)
	[ProtoContract]
	public class ProtoPackUpdate
	{
		[ProtoMember(1)]
		public int action;
		[ProtoMember(2)]
		public ProtoItem item;
	}
}
