/*
 * Team creation request: icon number plus a name that stays null unless set.
 */
using ProtoBuf;

namespace Proto
{
	// 创建战队
	[ProtoContract]
	public class Proto10101504
	{
		[ProtoMember(1)]
		public int team_icon;			//战队图标(1~5)
		[ProtoMember(2)]
		public string team_name;
	}
}
