using ProtoBuf;

namespace Proto
{
	// 某一类时装(2 衣服 11 武器)
	[ProtoContract]
	public class Proto10101101
	{
		[ProtoMember(1)]
		public int type;
	}
}
