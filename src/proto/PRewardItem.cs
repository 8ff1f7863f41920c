/*
 * Protobuf message for one reward tier. The three repeated fields at tags 3, 4 and 6 start as
 * empty lists, and draw_flag takes the three values noted beside it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 子活动的一档奖励
	[ProtoContract]
	public class PRewardItem
	{
		[ProtoMember(1)]
		public int index;
		[ProtoMember(2)]
		public int draw_flag;			//0 可领 1 已领 2 未达成
		[ProtoMember(3)]
		public List<long> cond = new List<long>();
		[ProtoMember(4)]
		public List<ProtoItem> reward_set = new List<ProtoItem>();
		[ProtoMember(5)]
		public string content;
		[ProtoMember(6)]
		public List<PRoleIdName> role_id_name = new List<PRoleIdName>();
		[ProtoMember(7)]
		public long times;				//收集类: 要达到的次数
		[ProtoMember(8)]
		public int arrive;				//收集类: 已达成可领取的次数
	}
}
