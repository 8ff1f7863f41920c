/*
 * Reply with other battle teams; team_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 其他战队(分区)返回
	[ProtoContract]
	public class Proto50101509
	{
		[ProtoMember(1)]
		public List<ProtoTravelTeam> team_list = new List<ProtoTravelTeam>();
	}
}
