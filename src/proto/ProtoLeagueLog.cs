/*
 * Protobuf league log line: text content and a timestamp held as a long.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟日志
	[ProtoContract]
	public class ProtoLeagueLog
	{
		[ProtoMember(1)]
		public string content = "";
		[ProtoMember(2)]
		public long time;			//时间戳(秒)
	}
}
