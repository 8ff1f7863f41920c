/*
 * Shop info request selecting the shop by its type value.
 */
using ProtoBuf;

namespace Proto
{
	// 帮派商店信息
	[ProtoContract]
	public class Proto10100640
	{
		[ProtoMember(1)]
		public int type;
	}
}
