/*
 * Chapter info reply for one piece; chapter_info reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 斩妖副本章节信息
	[ProtoContract]
	public class Proto50400909
	{
		[ProtoMember(1)]
		public int piece;
		[ProtoMember(2)]
		public List<ProtoScriptChapter> chapter_info = new List<ProtoScriptChapter>();
	}
}
