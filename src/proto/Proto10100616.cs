/*
 * Declaration edit request; the new text defaults to an empty string.
 */
using ProtoBuf;

namespace Proto
{
	// 修改仙盟宣言
	[ProtoContract]
	public class Proto10100616
	{
		[ProtoMember(1)]
		public string league_intro = "";
	}
}
