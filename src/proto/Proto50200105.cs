/*
 * Reply when gathering starts, giving the gather target's id and time needed.
 */
using ProtoBuf;

namespace Proto
{
	// 开始采集返回：采集物与采集要用的秒数
	[ProtoContract]
	public class Proto50200105
	{
		[ProtoMember(1)]
		public long id;
		[ProtoMember(2)]
		public int time;
	}
}
