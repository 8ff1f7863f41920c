/*
 * A purchase result: a flag, the cultivation gained and the resulting total, and the remaining
 * gold, all as ints.
 */
using ProtoBuf;

namespace Proto
{
	// 买修为丹返回
	[ProtoContract]
	public class Proto51402705
	{
		[ProtoMember(1)]
		public int flag;		//1 成功
		[ProtoMember(2)]
		public int get_cultivation;		//得的修为
		[ProtoMember(3)]
		public int cultivation;		//当前修为
		[ProtoMember(4)]
		public int gold;		//剩的元宝
	}
}
