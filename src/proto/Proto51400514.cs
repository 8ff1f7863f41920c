/*
 * Three level and value pairs, for sky, earth and life.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物灵魄:天地命三魂的等级与数值
	[ProtoContract]
	public class Proto51400514
	{
		/// <summary>
		/// The fields alternate level then value across tags 1 to 6; Proto51400515 reuses this
		/// exact layout.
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
	}
}
