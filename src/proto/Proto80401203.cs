/*
 * Protobuf message pairing a notice type with a time value.
 */
using ProtoBuf;

namespace Proto
{
	// 星辰大海:开赛时间、投注时间提示推送
	[ProtoContract]
	public class Proto80401203
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public int time;
	}
}
