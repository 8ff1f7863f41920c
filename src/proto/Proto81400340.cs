using ProtoBuf;

namespace Proto
{
	// 任务更新推送:增加、删除或进度变化
	[ProtoContract]
	public class Proto81400340
	{
		[ProtoMember(1)]
		public int update_type;			//1 增加 2 删除 3 更新
		[ProtoMember(2)]
		public ProtoTask task;
	}
}
