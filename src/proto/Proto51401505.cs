/*
 * Carries only wear_id, the field that sits under tag 2 of Proto51401501.
 */
using ProtoBuf;

namespace Proto
{
	// 佩戴/卸下法宝返回:佩戴中的法宝(0为没有)
	[ProtoContract]
	public class Proto51401505
	{
		[ProtoMember(1)]
		public int wear_id;
	}
}
