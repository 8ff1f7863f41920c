/*
 * A repeated int attr list and a mount_id; the length of attr isn't checked here.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 坐骑装备界面(回复):七项属性与坐骑id
	[ProtoContract]
	public class Proto51400414
	{
		[ProtoMember(1)]
		public List<int> attr = new List<int>();
		[ProtoMember(2)]
		public int mount_id;
	}
}
