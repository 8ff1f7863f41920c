/*
 * Protobuf message listing changed activities as ProtoActivity entries; the list starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 活动状态变化推送:变了的活动
	[ProtoContract]
	public class Proto80401001
	{
		[ProtoMember(1)]
		public List<ProtoActivity> act_set = new List<ProtoActivity>();
	}
}
