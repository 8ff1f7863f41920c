/*
 * Reply with friend stamina counts: gifts and claims each give a remaining count and its total,
 * plus current and maximum stamina.
 */
using ProtoBuf;

namespace Proto
{
	// 好友体力信息返回
	[ProtoContract]
	public class Proto50100163
	{
		/// <summary>
		/// Each remaining count can be shown against its total, for example give_times 3 of
		/// total_give_times 5.
		/// </summary>
		[ProtoMember(1)]
		public int give_times;			//可赠送次数
		[ProtoMember(2)]
		public int total_give_times;	//总赠送次数
		[ProtoMember(3)]
		public int get_times;			//可领取次数
		[ProtoMember(4)]
		public int total_get_times;		//总领取次数
		[ProtoMember(5)]
		public int can_get_times;		//待领取的次数
		[ProtoMember(6)]
		public int cur_strength;		//当前体力
		[ProtoMember(7)]
		public int total_strength;		//体力上限
	}
}
