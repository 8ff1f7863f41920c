/*
 * One int fuben_id, under the same tag as in Proto80100403.
 */
using ProtoBuf;

namespace Proto
{
	// 队长换了副本
	[ProtoContract]
	public class Proto80100405
	{
		[ProtoMember(1)]
		public int fuben_id;
	}
}
