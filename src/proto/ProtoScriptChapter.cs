/*
 * Protobuf progress of one chapter: passed and started flags, the first clearer's id and name, the
 * best time, and a level.
 */
using ProtoBuf;

namespace Proto
{
	// 斩妖副本一关的进度
	[ProtoContract]
	public class ProtoScriptChapter
	{
		[ProtoMember(1)]
		public int is_passed;
		[ProtoMember(2)]
		public long first_id;
		[ProtoMember(3)]
		public string first_name;
		[ProtoMember(4)]
		public int is_started;
		[ProtoMember(5)]
		public int best_tick;
		[ProtoMember(6)]
		public int start_level;
	}
}
