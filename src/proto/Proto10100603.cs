/*
 * Join request that can list several league indexes in one message; the list starts empty, not
 * null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 申请加入仙盟
	[ProtoContract]
	public class Proto10100603
	{
		[ProtoMember(1)]
		public List<int> league_set = new List<int>();			//仙盟序号
	}
}
