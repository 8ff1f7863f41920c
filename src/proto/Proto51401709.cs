/*
 * Carries only select_icon, the field that sits under tag 2 of Proto51401707.
 */
using ProtoBuf;

namespace Proto
{
	// 仙器穿上/卸下外观返回
	[ProtoContract]
	public class Proto51401709
	{
		[ProtoMember(1)]
		public int select_icon;
	}
}
