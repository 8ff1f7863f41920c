/*
 * Login reply carrying the role's identity, level, location, experience, health, VIP and combat
 * values.
 */
using ProtoBuf;

namespace Proto
{
	// 登录返回:角色信息(没有名字的角色要先取名)
	[ProtoContract]
	public class Proto50100001
	{
		[ProtoMember(1)]
		public long role_id;
		/// <summary>
		/// Left null if the field is absent from the payload.
		/// </summary>
		[ProtoMember(2)]
		public string nickname;
		[ProtoMember(3)]
		public int gender;
		[ProtoMember(4)]
		public int career;
		[ProtoMember(5)]
		public int lvl;
		[ProtoMember(6)]
		public int scene_id;
		[ProtoMember(7)]
		public long exp;
		[ProtoMember(8)]
		public int hp;
		[ProtoMember(9)]
		public int max_hp;
		[ProtoMember(10)]
		public int vip_type;
		[ProtoMember(11)]
		public int fighting;
	}
}
