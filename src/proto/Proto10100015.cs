/*
 * Protobuf message wrapping one SettingVO at tag 1, null until set.
 */
using AssemblyCSharp;
using ProtoBuf;

namespace Proto
{
	// 保存系统设置
	[ProtoContract]
	public class Proto10100015
	{
		[ProtoMember(1)]
		public SettingVO setting;
	}
}
