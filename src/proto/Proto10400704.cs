/*
 * Slot edit request addressing one slot by index within the given scheme.
 */
using ProtoBuf;

namespace Proto
{
	// 替换技能方案一格的技能(index 为格子，skill_id 为 0 时卸下)
	[ProtoContract]
	public class Proto10400704
	{
		[ProtoMember(1)]
		public int index;
		[ProtoMember(2)]
		public int skill_id;
		[ProtoMember(3)]
		public int scheme;
	}
}
