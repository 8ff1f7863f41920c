/*
 * A ranking reply with a list of ProtoCQRank entries plus the receiver's own rank in self_rank.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 星辰大海:排行返回
	[ProtoContract]
	public class Proto50401205
	{
		[ProtoMember(1)]
		public List<ProtoCQRank> rank_info = new List<ProtoCQRank>();
		[ProtoMember(2)]
		public int self_rank;
	}
}
