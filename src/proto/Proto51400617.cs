/*
 * An equip_id and an int result; an omitted result also reads as zero.
 */
using ProtoBuf;

namespace Proto
{
	// 宝石镶嵌(回复):result 为0成功
	[ProtoContract]
	public class Proto51400617
	{
		[ProtoMember(1)]
		public int equip_id;
		[ProtoMember(2)]
		public int result;
	}
}
