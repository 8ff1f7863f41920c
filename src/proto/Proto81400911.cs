/*
 * Protobuf message with a type number and a list of ProtoDivineRecord entries, the same record
 * shape that Proto80401801 carries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 幸运转盘全服记录
	[ProtoContract]
	public class Proto81400911
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public List<ProtoDivineRecord> record_list = new List<ProtoDivineRecord>();
	}
}
