/*
 * Carries just a list of int indexes, which is empty when none arrive.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 占卜返回:占得的位置
	[ProtoContract]
	public class Proto50401802
	{
		[ProtoMember(1)]
		public List<int> index_list = new List<int>();
	}
}
