/*
 * Reply describing one slot opening: its index, the gold to open it now, its wait and the exp it
 * gives.
 */
using ProtoBuf;

namespace Proto
{
	// 格子开启信息(回复):格子序号、立即开启要花的元宝、剩余与总的等待秒数、开启得到的经验
	[ProtoContract]
	public class Proto50100302
	{
		[ProtoMember(1)]
		public int index;
		[ProtoMember(2)]
		public int gold_cost;
		/// <summary>
		/// Elapsed wait is total_time minus left_time, for example 60 of 100 seconds passed when
		/// left_time is 40.
		/// </summary>
		[ProtoMember(3)]
		public int left_time;
		[ProtoMember(4)]
		public int total_time;
		[ProtoMember(5)]
		public int add_exp;
	}
}
