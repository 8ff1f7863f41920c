/*
 * Reply after picking a faction cart, giving the cart's id.
 */
using ProtoBuf;

namespace Proto
{
	// 挑选阵营商车返回
	[ProtoContract]
	public class Proto50100645
	{
		[ProtoMember(1)]
		public long car_id;			//商车id
	}
}
