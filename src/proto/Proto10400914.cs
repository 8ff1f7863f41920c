/*
 * Progress report sending the story step just reached.
 */
using ProtoBuf;

namespace Proto
{
	// 剧情副本的一步
	[ProtoContract]
	public class Proto10400914
	{
		[ProtoMember(1)]
		public int step;
	}
}
