/*
 * Merge request: a combine flag, then the main and sub pet ids.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物融合:主宠吞噬副宠
	[ProtoContract]
	public class Proto11400509
	{
		[ProtoMember(1)]
		public int combine_flag;
		[ProtoMember(2)]
		public long main_beast;
		[ProtoMember(3)]
		public long sub_beast;
	}
}
