/*
 * A start notice carrying both role ids and both names, plus an int type.
 */
using ProtoBuf;

namespace Proto
{
	// 婚礼开始(推送):新郎、新娘与婚礼的种类(1 步行 2 花轿坐骑)
	[ProtoContract]
	public class Proto80101401
	{
		[ProtoMember(1)]
		public long husband_id;
		[ProtoMember(2)]
		public long wife_id;
		[ProtoMember(3)]
		public string husband_name;
		[ProtoMember(4)]
		public string wife_name;
		[ProtoMember(5)]
		public int type;
	}
}
