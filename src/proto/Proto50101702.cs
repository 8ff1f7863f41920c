using ProtoBuf;

namespace Proto
{
	// 结拜信息返回
	[ProtoContract]
	public class Proto50101702
	{
		[ProtoMember(1)]
		public int level;			//结拜情谊等级
	}
}
