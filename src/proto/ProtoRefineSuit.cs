using ProtoBuf;

namespace Proto
{
	// 精炼套装信息
	[ProtoContract]
	public class ProtoRefineSuit
	{
	}
}
