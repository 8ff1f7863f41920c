/*
 * Oath edit request; promise carries the new text, null if unset.
 */
using ProtoBuf;

namespace Proto
{
	// 结义:修改结义誓言
	[ProtoContract]
	public class Proto10101703
	{
		[ProtoMember(1)]
		public string promise;
	}
}
