/*
 * A protobuf-net message with stake totals, role data, flags and a countdown for one attacker and
 * its defenders; each field is bound to a fixed tag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 星辰大海:下注信息返回
	[ProtoContract]
	public class Proto50401204
	{
		[ProtoMember(1)]
		public long attacker_id;
		[ProtoMember(2)]
		public long attacker_stake;
		[ProtoMember(3)]
		public long defencer_stake;
		[ProtoMember(4)]
		public int self_stake;
		[ProtoMember(5)]
		public ProtoRoleInfo attacker_info;
		[ProtoMember(6)]
		public ProtoRoleShape attacker_shape;
		[ProtoMember(7)]
		public List<ProtoRoleInfo> defencer_info_list = new List<ProtoRoleInfo>();
		[ProtoMember(8)]
		public int bet_flag;
		[ProtoMember(9)]
		public int watch_flag;
		[ProtoMember(10)]
		public int state;
		[ProtoMember(11)]
		public List<long> attacker_id_list = new List<long>();
		[ProtoMember(12)]
		public int time_left;
		[ProtoMember(13)]
		public int curr_defencer_num;
	}
}
