/*
 * Save request reusing the refine request's location fields, batch flag and lock list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 保存洗练(请求):批量洗练时 batch_index 为选中的一组
	[ProtoContract]
	public class Proto11400606
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pkg_type;
		[ProtoMember(3)]
		public int pkg_index;
		[ProtoMember(4)]
		public int is_batch;
		[ProtoMember(5)]
		public List<int> lock_list = new List<int>();
		/// <summary>
		/// Chosen batch group, read together with is_batch.
		/// </summary>
		[ProtoMember(6)]
		public int batch_index;
	}
}
