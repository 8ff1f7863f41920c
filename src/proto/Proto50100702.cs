/*
 * Reply with the look of one leaderboard entry, keyed by rank_type and role_id. career and sex
 * come with the gear, refine, wing, mount and pet fields that make up that look.
 */
using ProtoBuf;

namespace Proto
{
	// 排行榜上一条记录的模型外观返回
	[ProtoContract]
	public class Proto50100702
	{
		[ProtoMember(1)]
		public int rank_type;
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public int career;
		[ProtoMember(4)]
		public int sex;
		[ProtoMember(5)]
		public int clothes;
		[ProtoMember(6)]
		public int weapon;
		[ProtoMember(7)]
		public int weapon_refine_lvl;
		[ProtoMember(8)]
		public int fashion_clothes;
		[ProtoMember(9)]
		public int fashion_weapon;
		[ProtoMember(10)]
		public int top_wing_id;
		[ProtoMember(11)]
		public int top_wing_level;
		[ProtoMember(12)]
		public int equip_refine_view_index;
		/// <summary>
		/// fairy_act has no initializer, so it stays null when absent; check it before reading.
		/// </summary>
		[ProtoMember(13)]
		public ProtoPairObj fairy_act;		//异兽羽化
		[ProtoMember(14)]
		public int mounter;			//坐骑外观
		[ProtoMember(15)]
		public int pet_sort;		//宠物外观
	}
}
