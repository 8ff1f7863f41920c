/*
 * A single int id; an omitted field and an explicit zero look the same.
 */
using ProtoBuf;

namespace Proto
{
	// 使用幻化坐骑(回复):使用中的幻化
	[ProtoContract]
	public class Proto51400407
	{
		[ProtoMember(1)]
		public int id;
	}
}
