/*
 * Title list reply: titles plus attribute bonus pairs from owned titles, both empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 称号列表:称号、已获得称号的属性加成<属性,值>
	[ProtoContract]
	public class Proto50101102
	{
		[ProtoMember(1)]
		public List<ProtoTitle> title_list = new List<ProtoTitle>();
		[ProtoMember(2)]
		public List<ProtoPairObj> pro_list = new List<ProtoPairObj>();
	}
}
