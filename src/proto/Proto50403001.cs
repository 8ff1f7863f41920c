/*
 * An entry reply with a timer, the receiver's score and count, and three ProtoHunterItem lists.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 进入猎魔返回:剩余时间、自己的积分与道具数,积分榜、道具榜、未回收的道具
	[ProtoContract]
	public class Proto50403001
	{
		[ProtoMember(1)]
		public int left_time;
		[ProtoMember(2)]
		public int score;
		[ProtoMember(3)]
		public int count;
		/// <summary>
		/// All three lists share one element type, so only their tag number tells them apart on the
		/// wire.
		/// </summary>
		[ProtoMember(4)]
		public List<ProtoHunterItem> score_list = new List<ProtoHunterItem>();
		[ProtoMember(5)]
		public List<ProtoHunterItem> tool_list = new List<ProtoHunterItem>();
		[ProtoMember(6)]
		public List<ProtoHunterItem> back_list = new List<ProtoHunterItem>();
	}
}
