using ProtoBuf;

namespace Proto
{
	// 成员管理
	[ProtoContract]
	public class Proto10100612
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public int operate_type;			//1 升降职，2 转让盟主，3 请离
	}
}
