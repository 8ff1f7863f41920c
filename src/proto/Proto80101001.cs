/*
 * Two name strings, each null if omitted, and an int count.
 */
using ProtoBuf;

namespace Proto
{
	// 竞技场连胜广播
	[ProtoContract]
	public class Proto80101001
	{
		[ProtoMember(1)]
		public string win_name;
		[ProtoMember(2)]
		public string lose_name;
		[ProtoMember(3)]
		public int count;		//连胜次数
	}
}
