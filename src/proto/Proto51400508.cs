/*
 * A growth attempt result: the beast's level and value plus three int outcome fields.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物培育:成败、成长值变化、是否升级
	[ProtoContract]
	public class Proto51400508
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public int growth_level;
		[ProtoMember(3)]
		public int growth_value;
		/// <summary>
		/// Tags 4 to 6 are the outcome fields; tags 1 to 3 match the layout of Proto51400507.
		/// </summary>
		[ProtoMember(4)]
		public int success_flag;
		[ProtoMember(5)]
		public int change_value;
		[ProtoMember(6)]
		public int upgrade_flag;
	}
}
