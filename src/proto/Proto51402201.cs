/*
 * A left_times count and a cloud_list of ProtoPairObj; the class fixes no count of clouds.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 运功结果:剩余运功次数、九朵云(obj_id 0灵气 1仙气,obj_value 数量)
	[ProtoContract]
	public class Proto51402201
	{
		[ProtoMember(1)]
		public int left_times;
		[ProtoMember(2)]
		public List<ProtoPairObj> cloud_list = new List<ProtoPairObj>();
	}
}
