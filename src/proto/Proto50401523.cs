/*
 * A single-field message; left_times reads zero if the sender omits it.
 */
using ProtoBuf;

namespace Proto
{
	// 打开选镖车界面返回
	[ProtoContract]
	public class Proto50401523
	{
		[ProtoMember(1)]
		public int left_times;			//剩余次数
	}
}
