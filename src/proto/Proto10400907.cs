/*
 * Buy-and-use revive request; type selects the revive item.
 */
using ProtoBuf;

namespace Proto
{
	// 买复活道具并使用
	[ProtoContract]
	public class Proto10400907
	{
		[ProtoMember(1)]
		public int type;
	}
}
