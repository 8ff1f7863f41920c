using ProtoBuf;

namespace Proto
{
	// 抄写技能书:0 抄一次,1 抄十次
	[ProtoContract]
	public class Proto11400510
	{
		[ProtoMember(1)]
		public int acton;
	}
}
