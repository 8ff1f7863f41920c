/*
 * Support reply list after reading; record_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 阅读后的客服回复列表
	[ProtoContract]
	public class Proto50101904
	{
		[ProtoMember(1)]
		public List<ProtoCustomerSVCRecord> record_list = new List<ProtoCustomerSVCRecord>();
	}
}
