/*
 * Carries a single long ai_id, which is left at zero when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 开始个人运镖返回
	[ProtoContract]
	public class Proto50401522
	{
		[ProtoMember(1)]
		public long ai_id;			//镖车id
	}
}
