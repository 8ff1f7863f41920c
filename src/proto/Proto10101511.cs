using ProtoBuf;

namespace Proto
{
	// 可加入的战队列表
	[ProtoContract]
	public class Proto10101511
	{
		[ProtoMember(1)]
		public int type;			//0 第一页 1 下一页
		[ProtoMember(2)]
		public int is_not_full;			//1 只要未满人的战队
	}
}
