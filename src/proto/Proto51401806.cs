/*
 * Current and target values plus the TipsItem rewards; a zero target can also come from an omitted
 * field.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 爱心礼包:当前充值额度、目标额度(0已到最高档)、奖品
	[ProtoContract]
	public class Proto51401806
	{
		[ProtoMember(1)]
		public int cur_value;
		[ProtoMember(2)]
		public int target_value;
		[ProtoMember(3)]
		public List<TipsItem> tipsItem = new List<TipsItem>();
	}
}
