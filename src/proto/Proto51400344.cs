/*
 * A routine task reply with the ring position and size, the current task, a quick-finish cost and
 * the rewards.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 日常(跑环)任务信息返回
	[ProtoContract]
	public class Proto51400344
	{
		[ProtoMember(1)]
		public int routine_task_index;		//第几环，0 没有日常任务
		[ProtoMember(2)]
		public int total_routine_size;		//一共几环
		/// <summary>
		/// routine_task, fast_gold and task_award_money are nested messages and stay null when not
		/// sent.
		/// </summary>
		[ProtoMember(3)]
		public ProtoRoutineTask routine_task;
		[ProtoMember(4)]
		public ProtoMoney fast_gold;		//一键完成的花费
		[ProtoMember(5)]
		public int task_award_exp;
		[ProtoMember(6)]
		public ProtoMoney task_award_money;
		/// <summary>
		/// Per-task items sit here, while extra_item is a separate list under tag 8.
		/// </summary>
		[ProtoMember(7)]
		public List<ProtoItem> task_award_item = new List<ProtoItem>();
		[ProtoMember(8)]
		public List<ProtoItem> extra_item = new List<ProtoItem>();	//全部完成的额外奖励
	}
}
