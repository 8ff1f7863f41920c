/*
 * Chest claim request; index picks which task chest to open.
 */
using ProtoBuf;

namespace Proto
{
	// 结义:领取任务宝箱
	[ProtoContract]
	public class Proto10101708
	{
		[ProtoMember(1)]
		public int index;
	}
}
