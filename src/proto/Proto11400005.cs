/*
 * Fund reward claim request naming the fund by its type.
 */
using ProtoBuf;

namespace Proto
{
	// 领取基金奖励:基金类型
	[ProtoContract]
	public class Proto11400005
	{
		[ProtoMember(1)]
		public int type;
	}
}
