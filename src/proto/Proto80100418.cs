/*
 * An invite or apply notice: an int type plus the role id, name, level and fighting value.
 */
using ProtoBuf;

namespace Proto
{
	// 入队邀请或申请
	[ProtoContract]
	public class Proto80100418
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public string name;
		[ProtoMember(4)]
		public int lvl;
		[ProtoMember(5)]
		public int fighting;
	}
}
