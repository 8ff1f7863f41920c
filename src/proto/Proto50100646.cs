/*
 * Reply giving how many faction cart runs are left.
 */
using ProtoBuf;

namespace Proto
{
	// 阵营商车剩余次数返回
	[ProtoContract]
	public class Proto50100646
	{
		[ProtoMember(1)]
		public int left_times;
	}
}
