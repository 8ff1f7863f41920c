/*
 * A ranking reply that pairs my_rank with a list of entries; the list starts empty rather than
 * null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 巅峰战场:排名返回
	[ProtoContract]
	public class Proto50401303
	{
		[ProtoMember(1)]
		public int my_rank;
		[ProtoMember(2)]
		public List<ProtoPeakWarRank> peak_war_list = new List<ProtoPeakWarRank>();
	}
}
