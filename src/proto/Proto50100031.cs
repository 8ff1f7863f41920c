/*
 * Reply describing another player's pet and mount. It carries the pet's stats, its skills and its
 * soul crystal values, then the mount's grade and shape. skill_set starts as an empty list, so a
 * reply with no skills reads as empty, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 其他玩家的宠物与坐骑返回
	[ProtoContract]
	public class Proto50100031
	{
		/// <summary>
		/// Test this first: 0 means the player has no pet, so the pet fields that follow do not
		/// describe a pet.
		/// </summary>
		[ProtoMember(1)]
		public long beast_id;		//0 为没有宠物
		[ProtoMember(2)]
		public string beast_name;
		[ProtoMember(3)]
		public int beast_sort;		//宠物种类(petEvolution 的键)
		[ProtoMember(4)]
		public int beast_level;
		[ProtoMember(5)]
		public int beast_force;		//战力
		[ProtoMember(6)]
		public int ability;		//资质
		[ProtoMember(7)]
		public int growth;		//成长
		[ProtoMember(8)]
		public int attack;
		[ProtoMember(9)]
		public int hit;
		[ProtoMember(10)]
		public int crit;
		[ProtoMember(11)]
		public List<ProtoBeastSkill> skill_set = new List<ProtoBeastSkill>();		//技能
		/// <summary>
		/// The three soul counts sit beside sky_value, earth_value and life_value, the attack, crit
		/// and hit the crystals add.
		/// </summary>
		[ProtoMember(12)]
		public int sky_soul;		//天魂魔晶
		[ProtoMember(13)]
		public int earth_soul;		//地魂魔晶
		[ProtoMember(14)]
		public int life_soul;		//命魂魔晶
		[ProtoMember(15)]
		public int sky_value;		//魔晶加的攻击
		[ProtoMember(16)]
		public int earth_value;		//魔晶加的暴击
		[ProtoMember(17)]
		public int life_value;		//魔晶加的命中
		[ProtoMember(18)]
		public int mount_grade;		//坐骑阶数(mountEvolution 的键)
		[ProtoMember(19)]
		public int mount_shape;		//坐骑外观
	}
}
