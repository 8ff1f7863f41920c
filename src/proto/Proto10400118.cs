/*
 * Teleport request: target scene id and pixel x and y coordinates.
 */
using ProtoBuf;

namespace Proto
{
	// 传送到场景里的点
	[ProtoContract]
	public class Proto10400118
	{
		[ProtoMember(1)]
		public int scene_id;
		[ProtoMember(2)]
		public int pixel_x;
		[ProtoMember(3)]
		public int pixel_y;
	}
}
