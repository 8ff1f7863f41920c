using ProtoBuf;

namespace Proto
{
	// 其他战队(分区)
	[ProtoContract]
	public class Proto10101509
	{
		[ProtoMember(1)]
		public int type;			//0 第一页 1 下一页
	}
}
