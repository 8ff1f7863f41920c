using ProtoBuf;

namespace Proto
{
	// 套装
	[ProtoContract]
	public class ProtoSuit
	{
	}
}
