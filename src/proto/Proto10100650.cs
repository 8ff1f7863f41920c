/*
 * Rename request pairing a bag slot index with the new name.
 */
using ProtoBuf;

namespace Proto
{
	// 用仙盟改名卡改仙盟名
	[ProtoContract]
	public class Proto10100650
	{
		[ProtoMember(1)]
		public int index;		//背包格子
		[ProtoMember(2)]
		public string name;
	}
}
