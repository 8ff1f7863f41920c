/*
 * Support reply list; record_list reads empty, not null, when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 客服回复列表返回
	[ProtoContract]
	public class Proto50101903
	{
		[ProtoMember(1)]
		public List<ProtoCustomerSVCRecord> record_list = new List<ProtoCustomerSVCRecord>();
	}
}
