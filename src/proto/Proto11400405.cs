/*
 * Shape request naming the mount shape to apply.
 */
using ProtoBuf;

namespace Proto
{
	// 坐骑幻形:用这种外形
	[ProtoContract]
	public class Proto11400405
	{
		[ProtoMember(1)]
		public int mount_shape;
	}
}
