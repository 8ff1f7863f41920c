/*
 * Like Proto10100169, one list of 64-bit role ids at tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 移出黑名单
	[ProtoContract]
	public class Proto10100170
	{
		[ProtoMember(1)]
		public List<long> role_list = new List<long>();
	}
}
