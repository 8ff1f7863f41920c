using ProtoBuf;

namespace Proto
{
	// 战队身价排行
	[ProtoContract]
	public class Proto10101525
	{
		[ProtoMember(1)]
		public int type;			//0 第一页 1 下一页
	}
}
