using ProtoBuf;

namespace Proto
{
	// 天地宝库活动开启状态返回
	[ProtoContract]
	public class Proto50400311
	{
		[ProtoMember(1)]
		public int open_flag;			//0未开启 1已开启
	}
}
