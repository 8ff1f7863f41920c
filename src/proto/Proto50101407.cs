/*
 * Marriage info reply: the partner, intimacy and label, the keepsake with its level and progress,
 * and remaining counts.
 */
using ProtoBuf;

namespace Proto
{
	// 结缘信息返回:伴侣、亲密度、称号、信物等级与进度、补办婚礼与采集次数
	[ProtoContract]
	public class Proto50101407
	{
		/// <summary>
		/// partner_id, partner_name and partner_career describe one partner together; the long id
		/// and wedding_tick keep values past the int range.
		/// </summary>
		[ProtoMember(1)]
		public long partner_id;
		[ProtoMember(2)]
		public string partner_name;
		[ProtoMember(3)]
		public int partner_career;
		[ProtoMember(4)]
		public long wedding_tick;
		[ProtoMember(5)]
		public int intimacy;
		[ProtoMember(6)]
		public int label_id;
		[ProtoMember(7)]
		public int keepsake_id;
		[ProtoMember(8)]
		public int keepsake_level;
		[ProtoMember(9)]
		public int keepsake_progress;
		[ProtoMember(10)]
		public int left_day_times;
		[ProtoMember(11)]
		public int left_script_times;
	}
}
