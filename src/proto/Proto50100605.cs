/*
 * Reply after creating a league, giving the new league's index.
 */
using ProtoBuf;

namespace Proto
{
	// 创建仙盟返回
	[ProtoContract]
	public class Proto50100605
	{
		[ProtoMember(1)]
		public int league_index;
	}
}
