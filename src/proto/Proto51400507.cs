/*
 * A beast_id with growth_level and growth_value, all of them zero when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物培育信息:成长等级与成长值
	[ProtoContract]
	public class Proto51400507
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public int growth_level;
		[ProtoMember(3)]
		public int growth_value;
	}
}
