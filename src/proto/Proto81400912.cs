/*
 * Protobuf message with a list of state ints; the list starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 幸运转盘开放状态(购买、充值,1开放)
	[ProtoContract]
	public class Proto81400912
	{
		[ProtoMember(1)]
		public List<int> state = new List<int>();
	}
}
