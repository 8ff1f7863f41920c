/*
 * Carries this server's top-up flag string.
 */
using ProtoBuf;

namespace Proto
{
	// 本服的充值标识
	[ProtoContract]
	public class Proto50101201
	{
		[ProtoMember(1)]
		public string server_flag;
	}
}
