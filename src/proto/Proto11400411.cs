/*
 * Synthesis request listing bag slot indexes; the list starts empty, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 坐骑装备合成(请求):放入的五件装备的背包格子
	[ProtoContract]
	public class Proto11400411
	{
		[ProtoMember(1)]
		public List<int> pck_index = new List<int>();
	}
}
