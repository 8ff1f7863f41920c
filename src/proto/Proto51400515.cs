/*
 * A refine result: the three soul pairs plus the soul type, a flag, a value and an upgrade flag.
 */
using ProtoBuf;

namespace Proto
{
	// 炼魂结果:三魂、炼的魂、成败与增加的数值、是否升级
	[ProtoContract]
	public class Proto51400515
	{
		/// <summary>
		/// Tags 1 to 6 mirror Proto51400514, so the same six values can be copied from either
		/// message.
		/// </summary>
		[ProtoMember(1)]
		public int sky_soul;
		[ProtoMember(2)]
		public int sky_value;
		[ProtoMember(3)]
		public int earth_soul;
		[ProtoMember(4)]
		public int earth_value;
		[ProtoMember(5)]
		public int life_soul;
		[ProtoMember(6)]
		public int life_value;
		/// <summary>
		/// Tags 7 to 10 describe the single refine that this message reports.
		/// </summary>
		[ProtoMember(7)]
		public int soul_type;
		[ProtoMember(8)]
		public int refine_flag;
		[ProtoMember(9)]
		public int refine_value;
		[ProtoMember(10)]
		public int upgrade_flag;
	}
}
