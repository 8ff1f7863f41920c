/*
 * Reply with an enemy's scene id and x and y position.
 */
using ProtoBuf;

namespace Proto
{
	// 仇人所在位置返回
	[ProtoContract]
	public class Proto50100171
	{
		[ProtoMember(1)]
		public int scene_id;
		[ProtoMember(2)]
		public int pos_x;
		[ProtoMember(3)]
		public int pos_y;
	}
}
