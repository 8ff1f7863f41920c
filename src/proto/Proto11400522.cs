using ProtoBuf;

namespace Proto
{
	// 融合进度:amount 为 0 只查看,否则用 type 号材料(不够时用元宝买)加融合值
	[ProtoContract]
	public class Proto11400522
	{
		[ProtoMember(1)]
		public long beast;
		[ProtoMember(2)]
		public int type;
		[ProtoMember(3)]
		public int amount;
	}
}
