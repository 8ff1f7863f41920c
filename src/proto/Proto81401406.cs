/*
 * Protobuf message with an enable flag and the number of rewards that can be claimed.
 */
using ProtoBuf;

namespace Proto
{
	// 等级奖励图标:enable 非0开放,可领个数
	[ProtoContract]
	public class Proto81401406
	{
		[ProtoMember(1)]
		public int enable;
		[ProtoMember(2)]
		public int awrds_num;
	}
}
