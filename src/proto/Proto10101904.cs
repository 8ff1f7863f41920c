using ProtoBuf;

namespace Proto
{
	// 阅读一条客服回复
	[ProtoContract]
	public class Proto10101904
	{
		/// <summary>
		/// Read request identifying the reply record by its 64-bit id.
		/// </summary>
		[ProtoMember(1)]
		public long record_id;
	}
}
