/*
 * Battle team detail reply: id, name, icon, force, server name and the member list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 战队详情返回
	[ProtoContract]
	public class Proto50101510
	{
		[ProtoMember(1)]
		public long team_id;
		[ProtoMember(2)]
		public string team_name;
		[ProtoMember(3)]
		public int team_icon;
		[ProtoMember(4)]
		public int team_force;
		[ProtoMember(5)]
		public string server_name;
		/// <summary>
		/// Members read empty, not null, when absent; the leader comes first when present.
		/// </summary>
		[ProtoMember(6)]
		public List<ProtoTeamer> teamer_list = new List<ProtoTeamer>();			//队长在前
	}
}
