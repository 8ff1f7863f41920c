/*
 * Protobuf message for one trial task with its status, target count and experience and money
 * rewards.
 */
using ProtoBuf;

namespace Proto
{
	// 一个试炼任务
	[ProtoContract]
	public class ProtoTrialTask
	{
		[ProtoMember(1)]
		public int task_id;
		[ProtoMember(2)]
		public int status;				//2 可接 3 已接 4 可完成
		[ProtoMember(3)]
		public int final_value;			//要达到的数量(描述里的 $)
		[ProtoMember(4)]
		public int award_exp;
		/// <summary>
		/// Nested message holding the money reward.
		/// </summary>
		[ProtoMember(5)]
		public ProtoMoney money;
	}
}
