/*
 * Appearance request: pre_act_id, an on/off type and the chosen icon.
 */
using ProtoBuf;

namespace Proto
{
	// 仙器穿上/卸下外观
	[ProtoContract]
	public class Proto11401709
	{
		[ProtoMember(1)]
		public int pre_act_id;
		[ProtoMember(2)]
		public int type;
		[ProtoMember(3)]
		public int select_icon;
	}
}
