/*
 * Protobuf message with a list of 64-bit role ids at tag 1 and the list type at tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 把玩家加入名单
	[ProtoContract]
	public class Proto10100168
	{
		[ProtoMember(1)]
		public List<long> role_list = new List<long>();
		[ProtoMember(2)]
		public int type;				//1 好友 3 黑名单
	}
}
