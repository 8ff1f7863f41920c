/*
 * Protobuf message for one member in a fight, carrying current and maximum health and magic side
 * by side.
 */
using ProtoBuf;

namespace Proto
{
	// 对战中的队员
	[ProtoContract]
	public class ProtoTravelTeamer
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name;
		[ProtoMember(3)]
		public int role_career;
		/// <summary>
		/// Remaining health; read together with total_blood as a current/max pair.
		/// </summary>
		[ProtoMember(4)]
		public int left_blood;
		[ProtoMember(5)]
		public int total_blood;
		[ProtoMember(6)]
		public int left_magic;
		[ProtoMember(7)]
		public int total_magic;
	}
}
