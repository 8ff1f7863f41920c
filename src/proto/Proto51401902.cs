/*
 * A wing_id with its level and process values, held as three ints.
 */
using ProtoBuf;

namespace Proto
{
	// 激活/升级仙羽(回复):仙羽的新等级与进度
	[ProtoContract]
	public class Proto51401902
	{
		[ProtoMember(1)]
		public int wing_id;
		[ProtoMember(2)]
		public int wing_level;
		[ProtoMember(3)]
		public int wing_process;
	}
}
