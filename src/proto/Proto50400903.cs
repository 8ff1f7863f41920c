/*
 * Dungeon info reply: chapter, piece, floor, time and relives, each as a remaining count beside
 * its total, plus monster records.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 诛仙副本信息
	[ProtoContract]
	public class Proto50400903
	{
		[ProtoMember(1)]
		public int chapter;
		[ProtoMember(2)]
		public int piece;
		[ProtoMember(3)]
		public int current_floor;
		/// <summary>
		/// Elapsed time is total_sec minus left_sec, for example 30 of 120 seconds used when
		/// left_sec is 90.
		/// </summary>
		[ProtoMember(4)]
		public int left_sec;
		[ProtoMember(5)]
		public int total_sec;
		[ProtoMember(6)]
		public int left_relive;
		[ProtoMember(7)]
		public int total_relive;
		[ProtoMember(8)]
		public List<ProtoMonster> monster_rec = new List<ProtoMonster>();
	}
}
