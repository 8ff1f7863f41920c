using ProtoBuf;

namespace Proto
{
	// 挑战结果返回
	[ProtoContract]
	public class Proto50101005
	{
		[ProtoMember(1)]
		public int result;		//1 赢,2 输
		[ProtoMember(2)]
		public int rank;		//对决后的名次,没变为 -1
		[ProtoMember(3)]
		public int rank_change;		//名次变了多少
		[ProtoMember(4)]
		public int anima;		//得的灵力
		[ProtoMember(5)]
		public int exp;		//得的经验
	}
}
