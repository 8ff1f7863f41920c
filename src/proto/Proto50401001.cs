/*
 * Activity list reply; act_set reads empty, not null, when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 活动列表返回
	[ProtoContract]
	public class Proto50401001
	{
		[ProtoMember(1)]
		public List<ProtoActivity> act_set = new List<ProtoActivity>();
	}
}
