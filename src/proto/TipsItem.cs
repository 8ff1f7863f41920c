using ProtoBuf;

namespace Proto
{
	// 奖励物品
	[ProtoContract]
	public class TipsItem
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int amount;
	}
}
