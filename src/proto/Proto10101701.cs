using ProtoBuf;

namespace Proto
{
	// 结义:是否同意(1 同意 0 拒绝)
	[ProtoContract]
	public class Proto10101701
	{
		[ProtoMember(1)]
		public int agree;
	}
}
