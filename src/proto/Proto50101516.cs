/*
 * Promotion match schedule reply; scheme_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 晋级赛赛程返回
	[ProtoContract]
	public class Proto50101516
	{
		[ProtoMember(1)]
		public List<ProtoPeakScheme> scheme_list = new List<ProtoPeakScheme>();
	}
}
