using ProtoBuf;

namespace Proto
{
	// 天地宝库对决结果
	[ProtoContract]
	public class Proto80400338
	{
		[ProtoMember(1)]
		public int result_state;			//0平 1胜 2负
	}
}
