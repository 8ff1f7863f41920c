/*
 * Holds only a list of ProtoBaseBeastInfo entries, initialized empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 宠物列表
	[ProtoContract]
	public class Proto51400501
	{
		[ProtoMember(1)]
		public List<ProtoBaseBeastInfo> beast_list = new List<ProtoBaseBeastInfo>();
	}
}
