/*
 * Protobuf record of one dungeon's runs left and purchases left.
 */
using ProtoBuf;

namespace Proto
{
	// 一个副本的剩余次数
	[ProtoContract]
	public class ProtoScriptTimes
	{
		[ProtoMember(1)]
		public int script_sort;
		[ProtoMember(2)]
		public int left_times;
		[ProtoMember(3)]
		public int left_buy_times;
	}
}
