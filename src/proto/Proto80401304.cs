/*
 * Protobuf message with the id of the wing obtained for the first time.
 */
using ProtoBuf;

namespace Proto
{
	// 第一次得到仙羽(推送):播放得到仙羽的全屏动画
	[ProtoContract]
	public class Proto80401304
	{
		[ProtoMember(1)]
		public int wing_id;
	}
}
