using ProtoBuf;

namespace Proto
{
	// 邮件列表
	[ProtoContract]
	public class Proto11400301
	{
	}
}
