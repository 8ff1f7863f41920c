using ProtoBuf;

namespace Proto
{
	// 进入场景（进出副本后）
	[ProtoContract]
	public class Proto80400901
	{
		[ProtoMember(1)]
		public int scene_id;
	}
}
