/*
 * Joinable team list reply; team_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 可加入的战队列表返回
	[ProtoContract]
	public class Proto50101511
	{
		[ProtoMember(1)]
		public List<ProtoTravelTeam> team_list = new List<ProtoTravelTeam>();
	}
}
