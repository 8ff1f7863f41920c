/*
 * Protobuf record of one challenger: order, role id, name and status; Proto80401201 carries a list
 * of these.
 */
using ProtoBuf;

namespace Proto
{
	// 星辰大海攻擂者:顺序、玩家、状态(1-4)
	[ProtoContract]
	public class ProtoCQAttacker
	{
		[ProtoMember(1)]
		public int order;
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public string role_name;
		[ProtoMember(4)]
		public int status;
	}
}
