/*
 * Protobuf message with the wave number reached in a story dungeon.
 */
using ProtoBuf;

namespace Proto
{
	// 剧情副本到了第几波（打完一波时推送）
	[ProtoContract]
	public class Proto80400914
	{
		[ProtoMember(1)]
		public int wave;
	}
}
