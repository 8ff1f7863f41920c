/*
 * Protobuf update for one mount illusion: unlock flag, seconds left, type, and current level and
 * experience. Its first four tags match those of ProtoAIllusion.
 */
using ProtoBuf;

namespace Proto
{
	// 幻化坐骑变化(推送):这只幻化的解锁与时限,幻化等级与经验
	[ProtoContract]
	public class Proto80400604
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public bool unlock;
		[ProtoMember(3)]
		public int last_sec;
		[ProtoMember(4)]
		public int type;
		[ProtoMember(5)]
		public int curr_lvl;
		[ProtoMember(6)]
		public int curr_exp;
	}
}
