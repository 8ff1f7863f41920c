/*
 * Achievement reward claim naming the achievement by its id.
 */
using ProtoBuf;

namespace Proto
{
	// 领取成就奖励:成就编号
	[ProtoContract]
	public class Proto11401102
	{
		[ProtoMember(1)]
		public int id;
	}
}
