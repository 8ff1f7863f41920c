/*
 * Carries the new league name set with a league rename card.
 */
using ProtoBuf;

namespace Proto
{
	// 用仙盟改名卡改仙盟名
	[ProtoContract]
	public class Proto50100650
	{
		[ProtoMember(1)]
		public string name;
	}
}
