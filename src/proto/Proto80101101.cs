/*
 * Wraps one ProtoTitle under tag 1; it is null if absent.
 */
using ProtoBuf;

namespace Proto
{
	// 获得新称号(推送)
	[ProtoContract]
	public class Proto80101101
	{
		[ProtoMember(1)]
		public ProtoTitle title;
	}
}
