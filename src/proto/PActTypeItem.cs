/*
 * Protobuf message of thirteen fields. reward_info at tag 13 is a repeated PRewardItem list that
 * starts empty rather than null. The three tick fields at tags 6 to 8, and sub_value and
 * second_sub, are 64-bit.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 子活动内容
	[ProtoContract]
	public class PActTypeItem
	{
		[ProtoMember(1)]
		public int act_index;
		[ProtoMember(2)]
		public int first_type;
		[ProtoMember(3)]
		public int second_type;
		[ProtoMember(4)]
		public int priority;
		[ProtoMember(5)]
		public string content;
		[ProtoMember(6)]
		public long start_tick;
		[ProtoMember(7)]
		public long stop_tick;
		[ProtoMember(8)]
		public long update_tick;
		[ProtoMember(9)]
		public int times;
		[ProtoMember(10)]
		public long sub_value;
		[ProtoMember(11)]
		public long second_sub;
		[ProtoMember(12)]
		public int reward_count;
		[ProtoMember(13)]
		public List<PRewardItem> reward_info = new List<PRewardItem>();
	}
}
