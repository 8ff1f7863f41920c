/*
 * Same current_index and award tags as Proto51401201, without the item list.
 */
using ProtoBuf;

namespace Proto
{
	// 签到领取后:今天是第几个、能否领取
	[ProtoContract]
	public class Proto51401202
	{
		[ProtoMember(1)]
		public int current_index;
		[ProtoMember(2)]
		public int award;
	}
}
