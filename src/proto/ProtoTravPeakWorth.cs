/*
 * Protobuf message for one row of the team worth ranking, tagged 1 to 4.
 */
using ProtoBuf;

namespace Proto
{
	// 战队身价排行
	[ProtoContract]
	public class ProtoTravPeakWorth
	{
		[ProtoMember(1)]
		public int rank;
		[ProtoMember(2)]
		public string team_name;
		[ProtoMember(3)]
		public int team_force;
		[ProtoMember(4)]
		public int worth;			//身价
	}
}
