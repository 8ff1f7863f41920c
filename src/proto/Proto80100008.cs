/*
 * exp is a long, while lvl stays a 32-bit int.
 */
using ProtoBuf;

namespace Proto
{
	// 推送:角色的经验与等级
	[ProtoContract]
	public class Proto80100008
	{
		[ProtoMember(1)]
		public long exp;
		[ProtoMember(2)]
		public int lvl;
	}
}
