/*
 * Wraps one nested PActTypeItem, which is null when the field is absent.
 */
using ProtoBuf;

namespace Proto
{
	// 子活动内容返回
	[ProtoContract]
	public class Proto51400007
	{
		[ProtoMember(1)]
		public PActTypeItem act_info;
	}
}
