/*
 * Protobuf message naming the scene entered and the pixel point in it where the role stands.
 */
using ProtoBuf;

namespace Proto
{
	// 进入场景（进出副本后）
	[ProtoContract]
	public class Proto80400901
	{
		[ProtoMember(1)]
		public int scene_id;
		[ProtoMember(2)]
		public int pixel_x;		//角色在新场景里站的点
		[ProtoMember(3)]
		public int pixel_y;
	}
}
