/*
 * Practice request carrying the chosen practice type.
 */
using ProtoBuf;

namespace Proto
{
	// 运功:修炼类型
	[ProtoContract]
	public class Proto11402201
	{
		[ProtoMember(1)]
		public int practice_type;
	}
}
