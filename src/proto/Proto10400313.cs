/*
 * Guard start request carrying the chosen difficulty mode.
 */
using ProtoBuf;

namespace Proto
{
	// 开启仙盟守护
	[ProtoContract]
	public class Proto10400313
	{
		[ProtoMember(1)]
		public int mode;			//难度
	}
}
