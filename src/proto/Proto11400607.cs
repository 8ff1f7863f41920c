/*
 * Refine info query locating gear by id, bag type and slot, plus a batch flag.
 */
using ProtoBuf;

namespace Proto
{
	// 洗练信息(请求)
	[ProtoContract]
	public class Proto11400607
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pkg_type;
		[ProtoMember(3)]
		public int pkg_index;
		[ProtoMember(4)]
		public int is_batch;
	}
}
