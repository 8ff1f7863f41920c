/*
 * Soul refining request: pet id, soul type and an auto-buy flag.
 */
using ProtoBuf;

namespace Proto
{
	// 炼魂:魂类型(1 天 2 地 3 命),材料不足时是否用元宝
	[ProtoContract]
	public class Proto11400515
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public int soul_type;
		[ProtoMember(3)]
		public int auto_buy;
	}
}
