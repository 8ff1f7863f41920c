using ProtoBuf;

namespace Proto
{
	// 剧情副本到了第几波
	[ProtoContract]
	public class Proto50400914
	{
		[ProtoMember(1)]
		public int wave;
	}
}
