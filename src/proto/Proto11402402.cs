using ProtoBuf;

namespace Proto
{
	// 回应交易请求
	[ProtoContract]
	public class Proto11402402
	{
		[ProtoMember(1)]
		public int respone_type;		//0 拒绝 1 接受
		[ProtoMember(2)]
		public long role_id;			//邀请者
	}
}
