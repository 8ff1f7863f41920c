using ProtoBuf;

namespace Proto
{
	// 评价一条客服回复
	[ProtoContract]
	public class Proto10101905
	{
		/// <summary>
		/// Rating request: the reply record id plus a score.
		/// </summary>
		[ProtoMember(1)]
		public long record_id;
		[ProtoMember(2)]
		public int score;				//1..5
	}
}
