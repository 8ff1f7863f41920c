/*
 * Exit request naming the scene that the exit leads to.
 */
using ProtoBuf;

namespace Proto
{
	// 走进出口:去出口通往的场景
	[ProtoContract]
	public class Proto10400120
	{
		[ProtoMember(1)]
		public int scene_id;
	}
}
