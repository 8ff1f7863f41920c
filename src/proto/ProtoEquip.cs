using ProtoBuf;

namespace Proto
{
	// 装备附加信息
	[ProtoContract]
	public class ProtoEquip
	{
	}
}
