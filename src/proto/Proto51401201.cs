/*
 * Sign-in state: current_index, an award flag and the list of ProtoSignItem entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 签到信息:今天是第几个(从0起)、今天能否领取(1能)、每天的奖励
	[ProtoContract]
	public class Proto51401201
	{
		/// <summary>
		/// A value of 0 is valid here and is also what an omitted field yields.
		/// </summary>
		[ProtoMember(1)]
		public int current_index;
		[ProtoMember(2)]
		public int award;
		[ProtoMember(3)]
		public List<ProtoSignItem> item_list = new List<ProtoSignItem>();
	}
}
