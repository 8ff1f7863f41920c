/*
 * Brotherhood task reply: the tasks, member names, score and the chest indexes already claimed.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 结义任务信息返回:任务、成员名单、积分、已领取的宝箱
	[ProtoContract]
	public class Proto50101707
	{
		[ProtoMember(1)]
		public List<ProtoBrotherTask> brother_task = new List<ProtoBrotherTask>();
		[ProtoMember(2)]
		public List<string> name_list = new List<string>();
		[ProtoMember(3)]
		public int score;
		/// <summary>
		/// A chest whose index is listed has been claimed; the list reads empty when absent.
		/// </summary>
		[ProtoMember(4)]
		public List<int> reward_index = new List<int>();
	}
}
