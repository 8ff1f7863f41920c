/*
 * One page of ProtoBossVO entries with its floor and a time_tick value; the boss list starts empty
 * rather than null.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using ProtoBuf;

namespace Proto
{
	// BOSS 一页的列表
	[ProtoContract]
	public class Proto50401601
	{
		[ProtoMember(1)]
		public int floor;
		[ProtoMember(2)]
		public int time_tick;
		[ProtoMember(3)]
		public List<ProtoBossVO> boss_list = new List<ProtoBossVO>();
	}
}
