/*
 * A talisman list plus wear_id; a zero wear_id may also mean the field was omitted.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 法宝列表返回:所有法宝与佩戴中的法宝(0为没有)
	[ProtoContract]
	public class Proto51401501
	{
		[ProtoMember(1)]
		public List<ProtoTalisman> talisman_list = new List<ProtoTalisman>();
		[ProtoMember(2)]
		public int wear_id;
	}
}
