/*
 * Protobuf pair of pixel coordinates in a scene.
 */
using ProtoBuf;

namespace Proto
{
	// 场景坐标（像素）
	[ProtoContract]
	public class ProtoPixelPoint
	{
		[ProtoMember(1)]
		public int pixel_x;
		[ProtoMember(2)]
		public int pixel_y;
	}
}
