/*
 * Faction cart position reply; item_set is null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 阵营商车坐标返回
	[ProtoContract]
	public class Proto50400323
	{
		[ProtoMember(1)]
		public ProtoLeagueCar item_set;
	}
}
