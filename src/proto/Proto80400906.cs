/*
 * Protobuf settlement for a cleared dungeon: star rating, time used, reward items, experience,
 * copper and two further counts. The item list starts empty, so readers can iterate over it
 * without a null check.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 副本通关结算
	[ProtoContract]
	public class Proto80400906
	{
		[ProtoMember(1)]
		public int star_level;
		[ProtoMember(2)]
		public int used_tick;
		[ProtoMember(3)]
		public List<ProtoItem> item = new List<ProtoItem>();
		[ProtoMember(4)]
		public int exp;
		[ProtoMember(5)]
		public int copper;
		[ProtoMember(6)]
		public int ai_score;
		[ProtoMember(7)]
		public int rescue_amount;
	}
}
