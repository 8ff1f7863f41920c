/*
 * Decision on one applicant: role id plus an accept or reject code.
 */
using ProtoBuf;

namespace Proto
{
	// 处理入队申请
	[ProtoContract]
	public class Proto10101513
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public int type;			//1 同意 2 拒绝
	}
}
