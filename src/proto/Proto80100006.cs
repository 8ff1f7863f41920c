/*
 * Holds the full list of ProtoBuff entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 推送:身上的增益列表
	[ProtoContract]
	public class Proto80100006
	{
		[ProtoMember(1)]
		public List<ProtoBuff> buff_list = new List<ProtoBuff>();
	}
}
