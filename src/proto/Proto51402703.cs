using ProtoBuf;

namespace Proto
{
	// 经验换修为返回(11402703 无内容)
	[ProtoContract]
	public class Proto51402703
	{
		[ProtoMember(1)]
		public int cultivation;		//当前修为
		[ProtoMember(2)]
		public int extra_exp;		//可换的经验
		[ProtoMember(3)]
		public int left_times;		//今天还可换的次数
	}
}
