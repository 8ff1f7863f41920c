/*
 * Free newbie teleport with the same scene and pixel fields as the paid one.
 */
using ProtoBuf;

namespace Proto
{
	// 新手传送(免费)到场景里的点
	[ProtoContract]
	public class Proto10400119
	{
		[ProtoMember(1)]
		public int scene_id;
		[ProtoMember(2)]
		public int pixel_x;
		[ProtoMember(3)]
		public int pixel_y;
	}
}
