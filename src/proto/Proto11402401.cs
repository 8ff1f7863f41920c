/*
 * Trade request; the partner is named by a 64-bit role id.
 */
using ProtoBuf;

namespace Proto
{
	// 请求与玩家交易
	[ProtoContract]
	public class Proto11402401
	{
		[ProtoMember(1)]
		public long role_id;			//对方角色id
	}
}
