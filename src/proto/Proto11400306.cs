/*
 * Delete request pairing a delete mode with a list of mail ids that starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 删除邮件
	[ProtoContract]
	public class Proto11400306
	{
		[ProtoMember(1)]
		public int del_type;			//1 全部 2 已读 3 指定
		[ProtoMember(2)]
		public List<long> del_list = new List<long>();
	}
}
