/*
 * Refine request; fields 1 to 3 locate the gear, the rest are option flags plus locked attributes.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 洗练(请求):is_batch 为1时批量洗练,lock_list 为锁定的属性(1起)
	[ProtoContract]
	public class Proto11400605
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pkg_type;
		[ProtoMember(3)]
		public int pkg_index;
		[ProtoMember(4)]
		public int is_special;
		[ProtoMember(5)]
		public int is_batch;
		[ProtoMember(6)]
		public int is_auto_buy;
		/// <summary>
		/// Starts empty; with nothing added, field 7 is absent from the encoding.
		/// </summary>
		[ProtoMember(7)]
		public List<int> lock_list = new List<int>();
	}
}
