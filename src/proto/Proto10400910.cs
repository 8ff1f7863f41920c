/*
 * Card flip request; index picks which card to turn.
 */
using ProtoBuf;

namespace Proto
{
	// 翻牌
	[ProtoContract]
	public class Proto10400910
	{
		[ProtoMember(1)]
		public int index;
	}
}
