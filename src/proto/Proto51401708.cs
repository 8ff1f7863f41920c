/*
 * Wraps a single ProtoFairyAct, which is null if the field is omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 仙器升阶返回
	[ProtoContract]
	public class Proto51401708
	{
		[ProtoMember(1)]
		public ProtoFairyAct fairy_info;
	}
}
