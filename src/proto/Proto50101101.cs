/*
 * Fashion reply for one type: its fashions and the attribute bonus pairs from owned fashions, both
 * empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 某一类时装返回:类型、时装、已拥有时装的属性加成<属性,值>
	[ProtoContract]
	public class Proto50101101
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public List<ProtoFashion> fashion_list = new List<ProtoFashion>();
		[ProtoMember(3)]
		public List<ProtoPairObj> pro_list = new List<ProtoPairObj>();
	}
}
