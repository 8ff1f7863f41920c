/*
 * Team application list reply; teamer_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 申请列表返回
	[ProtoContract]
	public class Proto50101505
	{
		[ProtoMember(1)]
		public List<ProtoTeamer> teamer_list = new List<ProtoTeamer>();
	}
}
