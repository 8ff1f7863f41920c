/*
 * Creation request; the name and intro start as empty strings rather than null.
 */
using ProtoBuf;

namespace Proto
{
	// 创建仙盟
	[ProtoContract]
	public class Proto10100605
	{
		[ProtoMember(1)]
		public string league_name = "";
		[ProtoMember(2)]
		public string league_intro = "";
		[ProtoMember(3)]
		public int create_type;			//1 一级仙盟，2 二级仙盟(用建盟令)
	}
}
