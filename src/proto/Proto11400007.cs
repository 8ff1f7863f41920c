/*
 * Request that opens the sub-activity at act_index.
 */
using ProtoBuf;

namespace Proto
{
	// 打开子活动
	[ProtoContract]
	public class Proto11400007
	{
		[ProtoMember(1)]
		public int act_index;
	}
}
