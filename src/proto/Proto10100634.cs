/*
 * Entry request naming the target league by its index.
 */
using ProtoBuf;

namespace Proto
{
	// 进入其他仙盟
	[ProtoContract]
	public class Proto10100634
	{
		[ProtoMember(1)]
		public int league_index;
	}
}
