/*
 * Combines the two values of Proto51402203 with the fields of Proto51402201, shifted to tags 3 and
 * 4.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 修炼信息:灵气、仙气、剩余运功次数、九朵云
	[ProtoContract]
	public class Proto51402205
	{
		[ProtoMember(1)]
		public int ling_qi;
		[ProtoMember(2)]
		public int xian_qi;
		[ProtoMember(3)]
		public int left_times;
		[ProtoMember(4)]
		public List<ProtoPairObj> cloud_list = new List<ProtoPairObj>();
	}
}
