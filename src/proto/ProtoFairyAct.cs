/*
 * Protobuf record of one artifact's id, level and progress.
 */
using ProtoBuf;

namespace Proto
{
	// 一件仙器的阶级和进度
	[ProtoContract]
	public class ProtoFairyAct
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int lvl;
		[ProtoMember(3)]
		public int process;
	}
}
