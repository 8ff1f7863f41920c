/*
 * Wing request: the wing id plus an auto-buy flag.
 */
using ProtoBuf;

namespace Proto
{
	// 激活/升级仙羽:材料不足时是否用元宝补足
	[ProtoContract]
	public class Proto11401902
	{
		[ProtoMember(1)]
		public int wing_id;
		[ProtoMember(2)]
		public int auto_buy;
	}
}
