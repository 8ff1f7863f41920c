/*
 * Holds only a list of ProtoFBReadyInfo entries, which is empty by default.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 队员准备状态
	[ProtoContract]
	public class Proto80100404
	{
		[ProtoMember(1)]
		public List<ProtoFBReadyInfo> ready_info = new List<ProtoFBReadyInfo>();
	}
}
