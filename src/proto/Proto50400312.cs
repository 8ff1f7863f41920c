using ProtoBuf;

namespace Proto
{
	// 仙盟守护信息返回
	[ProtoContract]
	public class Proto50400312
	{
		[ProtoMember(1)]
		public int state;			//0未开启 1进行中 2已结束
		[ProtoMember(2)]
		public int mode;			//难度 0普通 1困难 2地狱
	}
}
