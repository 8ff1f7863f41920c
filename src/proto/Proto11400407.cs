/*
 * Request that switches to the transformed mount with this id.
 */
using ProtoBuf;

namespace Proto
{
	// 使用这只幻化坐骑
	[ProtoContract]
	public class Proto11400407
	{
		[ProtoMember(1)]
		public int id;
	}
}
