/*
 * A single wing_id, which reads zero both when sent as zero and when omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 穿上仙羽(回复):现在穿着的仙羽(0:隐藏)
	[ProtoContract]
	public class Proto51401903
	{
		[ProtoMember(1)]
		public int wing_id;
	}
}
