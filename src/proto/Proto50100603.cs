using ProtoBuf;

namespace Proto
{
	// 申请加入仙盟返回
	[ProtoContract]
	public class Proto50100603
	{
		[ProtoMember(1)]
		public int join_flag;			//0 已申请，1 已直接加入
	}
}
