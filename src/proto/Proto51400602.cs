/*
 * Identifies a bag slot by pkg_type and pkg_index, together with the progress value and an upgrade
 * flag.
 */
using ProtoBuf;

namespace Proto
{
	// 强化(回复):增加的强化进度,is_upgrade 为1时强化等级加一
	[ProtoContract]
	public class Proto51400602
	{
		[ProtoMember(1)]
		public int pkg_type;
		[ProtoMember(2)]
		public int pkg_index;
		[ProtoMember(3)]
		public int intensify_value;
		[ProtoMember(4)]
		public int is_upgrade;
	}
}
