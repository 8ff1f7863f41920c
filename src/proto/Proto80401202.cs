/*
 * Protobuf message with the player's own challenge state.
 */
using ProtoBuf;

namespace Proto
{
	// 星辰大海:自己挑战时的状态推送(2 为挑战中)
	[ProtoContract]
	public class Proto80401202
	{
		[ProtoMember(1)]
		public int state;
	}
}
