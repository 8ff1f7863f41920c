using ProtoBuf;

namespace Proto
{
	// 挑选阵营商车
	[ProtoContract]
	public class Proto10100645
	{
		[ProtoMember(1)]
		public int type;			//商车品质 0铜 1银 2金
	}
}
