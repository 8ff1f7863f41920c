/*
 * Protobuf message for a running guard event: time left, wave and monster given as text, and a
 * mode number.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟守护进行中
	[ProtoContract]
	public class Proto80400380
	{
		[ProtoMember(1)]
		public int left_time;
		[ProtoMember(2)]
		public string wave = "";
		[ProtoMember(3)]
		public string monster = "";
		[ProtoMember(4)]
		public int mode;
	}
}
