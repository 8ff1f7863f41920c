/*
 * Protobuf record of one achievement: id, category, done flag, award status and progress, all held
 * as ints.
 */
using ProtoBuf;

namespace Proto
{
	// 成就条目:编号、类别、是否完成、领奖状态(0未完成 1可领 2已领)、进度
	[ProtoContract]
	public class ProtoAchievement
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int type;
		[ProtoMember(3)]
		public int is_done;
		[ProtoMember(4)]
		public int award_status;
		[ProtoMember(5)]
		public int progress;
	}
}
