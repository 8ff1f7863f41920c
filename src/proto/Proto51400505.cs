/*
 * A beast_id plus a name string; name is null when omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物改名
	[ProtoContract]
	public class Proto51400505
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public string name;
	}
}
