/*
 * Protobuf detail record for one pet. Tags 9-14 give three soul levels and their values, tags
 * 15-17 the base attack, hit and crit, tags 18-20 the growth bonuses for those same stats, and
 * tags 23-24 a merge progress and its total. The skill list starts empty. Shared fields carry
 * different tags than in ProtoBaseBeastInfo; for example, beast_sort is tag 3 here but tag 2
 * there. Changing any ProtoMember number breaks the decoding of data encoded with the old number.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 一只宠物的详情:资质成长等级、技能、三魂、属性及成长加成、出战守护、融合进度、属性转化率
	[ProtoContract]
	public class ProtoBeastInfo
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public string beast_name;
		[ProtoMember(3)]
		public int beast_sort;
		[ProtoMember(4)]
		public int ability;
		[ProtoMember(5)]
		public int growth;
		[ProtoMember(6)]
		public int beast_level;
		[ProtoMember(7)]
		public int skill_block;
		[ProtoMember(8)]
		public List<ProtoBeastSkill> skill_set = new List<ProtoBeastSkill>();
		[ProtoMember(9)]
		public int sky_soul;
		[ProtoMember(10)]
		public int earth_soul;
		[ProtoMember(11)]
		public int life_soul;
		[ProtoMember(12)]
		public int sky_value;
		[ProtoMember(13)]
		public int earth_value;
		[ProtoMember(14)]
		public int life_value;
		[ProtoMember(15)]
		public int attack;
		[ProtoMember(16)]
		public int hit;
		[ProtoMember(17)]
		public int crit;
		[ProtoMember(18)]
		public int growth_attack;
		[ProtoMember(19)]
		public int growth_hit;
		[ProtoMember(20)]
		public int growth_crit;
		[ProtoMember(21)]
		public int action_state;
		[ProtoMember(22)]
		public int guard;
		[ProtoMember(23)]
		public int conbine_value;
		[ProtoMember(24)]
		public int total_value;
		[ProtoMember(25)]
		public int ability_trans_rate;
	}
}
