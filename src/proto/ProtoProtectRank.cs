/*
 * Protobuf ranking entry with a rank, a name and a score.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟守护排行的一项
	[ProtoContract]
	public class ProtoProtectRank
	{
		[ProtoMember(1)]
		public int rank;
		[ProtoMember(2)]
		public string name = "";
		[ProtoMember(3)]
		public int score;
	}
}
