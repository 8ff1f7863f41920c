/*
 * A result flag plus the resulting grade, both plain ints defaulting to zero.
 */
using ProtoBuf;

namespace Proto
{
	// 坐骑进阶(回复):是否成功(1 成功)、进阶后的等级
	[ProtoContract]
	public class Proto51400402
	{
		[ProtoMember(1)]
		public int eva_flag;
		[ProtoMember(2)]
		public int mount_grade;
	}
}
