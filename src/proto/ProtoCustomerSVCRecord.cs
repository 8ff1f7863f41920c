using ProtoBuf;

namespace Proto
{
	// 客服留言记录
	[ProtoContract]
	public class ProtoCustomerSVCRecord
	{
		[ProtoMember(1)]
		public long record_id;			//记录id
		[ProtoMember(2)]
		public int record_type;			//留言类型 1 bug 2 反馈 3 建议 4 其它
		[ProtoMember(3)]
		public int record_status;		//0 未回复 1 已回复
		[ProtoMember(4)]
		public string title = "";		//标题
		[ProtoMember(5)]
		public string content = "";		//留言内容
		[ProtoMember(6)]
		public string replay_content = "";	//回复内容
		[ProtoMember(7)]
		public int send_tick;			//发送时间(秒)
		[ProtoMember(8)]
		public int last_evaluate;		//评分 0 未评
	}
}
