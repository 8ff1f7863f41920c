/*
 * Guard toggle request: the pet id plus an action code.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物守护:1 守护,0 取消
	[ProtoContract]
	public class Proto11400523
	{
		[ProtoMember(1)]
		public long beast;
		[ProtoMember(2)]
		public int action;
	}
}
