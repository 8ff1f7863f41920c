/*
 * Fund info held as three repeated int fields plus an int recharge total.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 基金信息:各基金的按钮状态(0充值 1领取 2已领)、剩余次数、价格,累计充值
	[ProtoContract]
	public class Proto51400006
	{
		/// <summary>
		/// The three lists are separate repeated fields; the class does not require them to have
		/// equal lengths.
		/// </summary>
		[ProtoMember(1)]
		public List<int> state_set = new List<int>();
		[ProtoMember(2)]
		public List<int> left_times_set = new List<int>();
		[ProtoMember(3)]
		public List<int> price_set = new List<int>();
		[ProtoMember(4)]
		public int total_recharge;
	}
}
