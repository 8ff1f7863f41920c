/*
 * Mall item list reply, with the state of the limited-time event beside the items; item_set reads
 * empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 商城商品列表返回
	[ProtoContract]
	public class Proto50100401
	{
		[ProtoMember(1)]
		public int activity_active;			//限时活动 1 开启
		[ProtoMember(2)]
		public int activity_time;			//限时活动剩余秒数
		[ProtoMember(3)]
		public List<ProtoMallItem> item_set = new List<ProtoMallItem>();
	}
}
