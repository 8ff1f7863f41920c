/*
 * Protobuf record for one entry in the friend list: identity, career, level, faction, intimacy,
 * online flag, name color, location and a gift flag. The location is spread over three fields,
 * pos_x, pos_y and scene_id, which must be read together.
 */
using ProtoBuf;

namespace Proto
{
	// 好友名单里的玩家
	[ProtoContract]
	public class ProtoFriend
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string name = "";
		[ProtoMember(3)]
		public int career;				//职业
		[ProtoMember(4)]
		public int lvl;
		[ProtoMember(5)]
		public string faction_name = "";
		[ProtoMember(6)]
		public int intimacy;			//亲密度
		[ProtoMember(7)]
		public int is_online;			//1 在线
		[ProtoMember(8)]
		public int name_color;			//名字颜色 98 红名 99 黄名
		[ProtoMember(9)]
		public int pos_x;				//所在位置(像素)
		[ProtoMember(10)]
		public int pos_y;
		[ProtoMember(11)]
		public int scene_id;			//所在场景
		[ProtoMember(12)]
		public int is_give_strength;	//1 可赠送体力
	}
}
