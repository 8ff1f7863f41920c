/*
 * Release request naming the pet to free by its id.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物放生
	[ProtoContract]
	public class Proto11400506
	{
		[ProtoMember(1)]
		public long beast_id;
	}
}
