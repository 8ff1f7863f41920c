/*
 * Protobuf message with the challengers as a list of ProtoCQAttacker entries and a defender count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 星辰大海:攻擂者信息推送
	[ProtoContract]
	public class Proto80401201
	{
		[ProtoMember(1)]
		public List<ProtoCQAttacker> attackers = new List<ProtoCQAttacker>();
		[ProtoMember(2)]
		public int defencer_num;
	}
}
