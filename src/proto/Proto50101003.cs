/*
 * Reply after buying challenges, giving the new remaining count.
 */
using ProtoBuf;

namespace Proto
{
	// 买挑战次数返回(10101003 无内容)
	[ProtoContract]
	public class Proto50101003
	{
		[ProtoMember(1)]
		public int left_times;		//今天还可挑战的次数
	}
}
