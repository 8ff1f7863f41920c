/*
 * Star chest reply: total stars and the star levels already drawn, with drawed_star empty when
 * absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 斩妖副本星级宝箱
	[ProtoContract]
	public class Proto50400933
	{
		[ProtoMember(1)]
		public int total_star;
		[ProtoMember(2)]
		public List<int> drawed_star = new List<int>();
	}
}
