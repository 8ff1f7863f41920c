/*
 * One int index at tag 1, like the deposit request.
 */
using ProtoBuf;

namespace Proto
{
	// 把仓库第index格取回背包
	[ProtoContract]
	public class Proto10100313
	{
		[ProtoMember(1)]
		public int index;
	}
}
