/*
 * Purchase request naming the pill item by item_id.
 */
using ProtoBuf;

namespace Proto
{
	// 买修为丹
	[ProtoContract]
	public class Proto11402705
	{
		[ProtoMember(1)]
		public int item_id;
	}
}
