/*
 * Protobuf message with int act_index, string title and int reward_count, tags 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 子活动按钮
	[ProtoContract]
	public class PActPanelInfo
	{
		[ProtoMember(1)]
		public int act_index;
		[ProtoMember(2)]
		public string title;
		[ProtoMember(3)]
		public int reward_count;
	}
}
