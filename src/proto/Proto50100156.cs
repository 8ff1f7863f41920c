/*
 * Reply for viewing another player. It carries identity, league, combat stats, appearance, magic
 * weapon, equipment, skills and suit sets in one message. The three lists start empty, so a
 * missing list reads as empty, not null. An int field absent on the wire keeps its default of 0.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 查看其他玩家信息返回
	[ProtoContract]
	public class Proto50100156
	{
		/// <summary>
		/// The ProtoMember numbers 1 to 33 are the wire keys the bytes are matched on; renumbering
		/// one breaks decoding of replies that use the old key.
		/// </summary>
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name;
		[ProtoMember(3)]
		public int career;
		[ProtoMember(4)]
		public int sex;
		[ProtoMember(5)]
		public int level;
		[ProtoMember(6)]
		public int vip_status;
		[ProtoMember(7)]
		public long league_id;			//仙盟
		[ProtoMember(8)]
		public string league_name;
		[ProtoMember(9)]
		public int fight_force;
		[ProtoMember(10)]
		public int killing_value;
		[ProtoMember(11)]
		public int max_blood;
		/// <summary>
		/// Attack and defence each come as a lower and an upper bound in two fields, such as
		/// attack_lower 100 and attack_upper 150 for a range of 100 to 150.
		/// </summary>
		[ProtoMember(12)]
		public int attack_lower;
		[ProtoMember(13)]
		public int attack_upper;
		[ProtoMember(14)]
		public int defence_lower;
		[ProtoMember(15)]
		public int defence_upper;
		[ProtoMember(16)]
		public int hit;
		[ProtoMember(17)]
		public int dodge;
		[ProtoMember(18)]
		public int crit;
		[ProtoMember(19)]
		public int toughness;
		[ProtoMember(20)]
		public int lucky;
		/// <summary>
		/// Fields 21 to 30 decide how the character looks, separate from the combat stats above.
		/// </summary>
		[ProtoMember(21)]
		public int clothes;			//外观：衣服
		[ProtoMember(22)]
		public int weapon;
		[ProtoMember(23)]
		public int fashion_clothes;
		[ProtoMember(24)]
		public int fashion_weapon;
		[ProtoMember(25)]
		public int top_wing_id;
		[ProtoMember(26)]
		public int top_wing_level;
		[ProtoMember(27)]
		public int mw_id;			//法宝
		[ProtoMember(28)]
		public int mw_rank_lvl;
		[ProtoMember(29)]
		public int equip_refine_view_index;
		/// <summary>
		/// fairy_act has no initializer, so it stays null when the reply leaves it out; check it
		/// before reading it.
		/// </summary>
		[ProtoMember(30)]
		public ProtoPairObj fairy_act;			//异兽羽化
		[ProtoMember(31)]
		public List<ProtoItem> equip_list = new List<ProtoItem>();
		[ProtoMember(32)]
		public List<ProtoSkill> skill_list = new List<ProtoSkill>();
		[ProtoMember(33)]
		public List<ProtoSuit> suit_info = new List<ProtoSuit>();	//套装
	}
}
