/*
 * Three int mount fields, each of which reads zero when absent from the payload.
 */
using ProtoBuf;

namespace Proto
{
	// 坐骑信息(回复):进阶等级、使用的外形(0:第一种)、是否骑着(1 骑着)
	[ProtoContract]
	public class Proto51400401
	{
		[ProtoMember(1)]
		public int mount_grade;
		[ProtoMember(2)]
		public int mount_shape;
		[ProtoMember(3)]
		public int mount_prop;
	}
}
