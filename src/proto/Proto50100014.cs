/*
 * Server-stored system settings; setting starts as a new SettingVO, so it is not null when absent.
 */
using AssemblyCSharp;
using ProtoBuf;

namespace Proto
{
	// 服务器存的系统设置
	[ProtoContract]
	public class Proto50100014
	{
		[ProtoMember(1)]
		public SettingVO setting = new SettingVO();
	}
}
