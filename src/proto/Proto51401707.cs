/*
 * A list of ProtoFairyAct entries plus the select_icon int under tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仙器信息返回
	[ProtoContract]
	public class Proto51401707
	{
		[ProtoMember(1)]
		public List<ProtoFairyAct> fairy_info = new List<ProtoFairyAct>();
		[ProtoMember(2)]
		public int select_icon;
	}
}
