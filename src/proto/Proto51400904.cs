/*
 * Holds a list of ProtoDivineRecord entries, which is empty by default.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 开宝箱记录(回复)
	[ProtoContract]
	public class Proto51400904
	{
		[ProtoMember(1)]
		public List<ProtoDivineRecord> record_list = new List<ProtoDivineRecord>();
	}
}
