/*
 * Dungeon challenges remaining reply; script_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 副本剩余挑战次数
	[ProtoContract]
	public class Proto50400918
	{
		[ProtoMember(1)]
		public List<ProtoScriptTimes> script_list = new List<ProtoScriptTimes>();
	}
}
