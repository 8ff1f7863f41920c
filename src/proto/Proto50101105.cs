/*
 * Single title reply; title is null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 一个称号的信息返回
	[ProtoContract]
	public class Proto50101105
	{
		[ProtoMember(1)]
		public ProtoTitle title;
	}
}
