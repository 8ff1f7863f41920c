/*
 * Wear request carrying only the wing id to display.
 */
using ProtoBuf;

namespace Proto
{
	// 穿上仙羽(0:隐藏仙羽)
	[ProtoContract]
	public class Proto11401903
	{
		[ProtoMember(1)]
		public int wing_id;
	}
}
