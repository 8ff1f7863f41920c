using ProtoBuf;

namespace Proto
{
	// 结拜任务信息返回
	[ProtoContract]
	public class Proto50100807
	{
	}
}
