/*
 * My bets reply; bet_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 我的下注返回
	[ProtoContract]
	public class Proto50101528
	{
		[ProtoMember(1)]
		public List<ProtoTravelPeakBet> bet_list = new List<ProtoTravelPeakBet>();
	}
}
