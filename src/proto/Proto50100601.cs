using ProtoBuf;

namespace Proto
{
	// 是否有仙盟返回
	[ProtoContract]
	public class Proto50100601
	{
		[ProtoMember(1)]
		public int league_index;			//仙盟序号，0 为没有仙盟
	}
}
