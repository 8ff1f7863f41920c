/*
 * Gather request naming the scene object by its 64-bit id.
 */
using ProtoBuf;

namespace Proto
{
	// 开始采集场景里的采集物
	[ProtoContract]
	public class Proto10200105
	{
		[ProtoMember(1)]
		public long id;
	}
}
