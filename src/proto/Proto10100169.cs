/*
 * Protobuf message with one list of 64-bit role ids, starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 删除好友
	[ProtoContract]
	public class Proto10100169
	{
		[ProtoMember(1)]
		public List<long> role_list = new List<long>();
	}
}
