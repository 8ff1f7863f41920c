/*
 * Arena status reply: own rank and force, challenge counts, cooldown and price, reward timing and
 * amounts, then opponents and recent duel records.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 竞技场信息返回(10101001 无内容)
	[ProtoContract]
	public class Proto50101001
	{
		[ProtoMember(1)]
		public int rank;		//自己的名次
		[ProtoMember(2)]
		public int fighting;		//自己的战力
		[ProtoMember(3)]
		public int left_times;		//今天还可挑战的次数
		[ProtoMember(4)]
		public int left_cool_time;		//挑战冷却(秒)
		[ProtoMember(5)]
		public int anima;		//每次领的灵力
		[ProtoMember(6)]
		public int bind_copper;		//每次领的绑定铜钱
		/// <summary>
		/// next_time counts down to the next claim; have_reward tells whether a reward is waiting
		/// now.
		/// </summary>
		[ProtoMember(7)]
		public int next_time;		//离下次领奖(秒)
		[ProtoMember(8)]
		public int have_reward;		//1 有奖可领
		[ProtoMember(9)]
		public int buy_gold;		//买一次挑战次数的元宝
		/// <summary>
		/// Both lists start empty, so a reply without opponents or records reads as empty lists,
		/// not null.
		/// </summary>
		[ProtoMember(10)]
		public List<ProtoAreaRole> role_list = new List<ProtoAreaRole>();		//可挑战的对手(名次从高到低)
		[ProtoMember(11)]
		public List<ProtoAreaRecord> record_list = new List<ProtoAreaRecord>();		//最近的对决记录
	}
}
