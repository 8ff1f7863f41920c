/*
 * Join request naming the activity by its act_id.
 */
using ProtoBuf;

namespace Proto
{
	// 参加活动
	[ProtoContract]
	public class Proto10401002
	{
		[ProtoMember(1)]
		public int act_id;
	}
}
