using ProtoBuf;

namespace Proto
{
	// 领俸禄返回:1 领到 2 今日已领 3 没有宿老
	[ProtoContract]
	public class Proto50100622
	{
		[ProtoMember(1)]
		public int has_salary;
	}
}
