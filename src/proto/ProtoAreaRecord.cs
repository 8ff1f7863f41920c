using ProtoBuf;

namespace Proto
{
	// 竞技场的一条对决记录
	[ProtoContract]
	public class ProtoAreaRecord
	{
		[ProtoMember(1)]
		public int type;		//0 自己挑战的,1 被挑战
		[ProtoMember(2)]
		public int is_win;		//1 赢了
		[ProtoMember(3)]
		public int rank_change;		//1 名次变了
		[ProtoMember(4)]
		public string name;		//对手
		[ProtoMember(5)]
		public int rank;		//对决后的名次
		[ProtoMember(6)]
		public int pass_time;		//过去了多少秒
	}
}
