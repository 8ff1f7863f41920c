/*
 * Toggle request that sends one pet to battle or to rest.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物出战/休息
	[ProtoContract]
	public class Proto11400503
	{
		[ProtoMember(1)]
		public long beast_id;
	}
}
