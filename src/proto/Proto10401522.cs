/*
 * Escort start request carrying the chosen cart quality.
 */
using ProtoBuf;

namespace Proto
{
	// 开始个人运镖
	[ProtoContract]
	public class Proto10401522
	{
		[ProtoMember(1)]
		public int type;			//镖车品质
	}
}
