/*
 * Reply after recruiting, returning the new recruit cooldown.
 */
using ProtoBuf;

namespace Proto
{
	// 招募返回
	[ProtoContract]
	public class Proto50100617
	{
		[ProtoMember(1)]
		public int recruit_left_time;
	}
}
