/*
 * A single int need_gold field, which is zero when the payload omits it.
 */
using ProtoBuf;

namespace Proto
{
	// 界面消耗要补的元宝
	[ProtoContract]
	public class Proto51400152
	{
		[ProtoMember(1)]
		public int need_gold;
	}
}
