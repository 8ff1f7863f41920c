/*
 * Protobuf message of eight fields. Three repeated lists at tags 1, 6 and 7 start empty, three
 * bools at tags 3 to 5 are switches, and auto_use_drug and auto_pick_up are plain ints.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 挂机设置:生命、法力低于百分之几吃药,吃哪种药,自动买药、复活、避开BOSS,两种传送卷轴及其生命百分比,拾取品质
	[ProtoContract]
	public class Proto10100013
	{
		[ProtoMember(1)]
		public List<int> life_and_magic = new List<int>();
		[ProtoMember(2)]
		public int auto_use_drug;
		[ProtoMember(3)]
		public bool auto_buy_drug;
		[ProtoMember(4)]
		public bool auto_revive;
		[ProtoMember(5)]
		public bool auto_avoid_boss;
		[ProtoMember(6)]
		public List<bool> auto_use_scroll = new List<bool>();
		[ProtoMember(7)]
		public List<int> transfer_hp = new List<int>();
		[ProtoMember(8)]
		public int auto_pick_up;
	}
}
