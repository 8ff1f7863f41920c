/*
 * Protobuf message with one list of 64-bit role ids, starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 同意入队申请
	[ProtoContract]
	public class Proto10100415
	{
		[ProtoMember(1)]
		public List<long> role_ids = new List<long>();
	}
}
