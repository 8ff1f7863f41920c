/*
 * Batch decision request: every role id in the list gets the same operate_type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 处理入盟申请
	[ProtoContract]
	public class Proto10100610
	{
		[ProtoMember(1)]
		public List<long> role_set = new List<long>();
		[ProtoMember(2)]
		public int operate_type;			//1 接受，2 拒绝
	}
}
