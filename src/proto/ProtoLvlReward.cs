/*
 * Protobuf level reward: the level, the claim state in validate, and the reward items, whose list
 * starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 等级奖励:等级、状态(0未达到 1可领 其他已领)、物品
	[ProtoContract]
	public class ProtoLvlReward
	{
		[ProtoMember(1)]
		public int level;
		[ProtoMember(2)]
		public int validate;
		[ProtoMember(3)]
		public List<ProtoItem> items = new List<ProtoItem>();
	}
}
