/*
 * Auto-accept settings: an on/off flag plus a second integer setting.
 */
using ProtoBuf;

namespace Proto
{
	// 自动接受申请设置
	[ProtoContract]
	public class Proto10100611
	{
		[ProtoMember(1)]
		public bool auto_accept;
		[ProtoMember(2)]
		public int auto_force;
	}
}
