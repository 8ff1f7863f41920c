using ProtoBuf;

namespace Proto
{
	// 星辰大海:索取围观(target_id 为 0 时看自己,type 1 自己前往 2 拉人前往)
	[ProtoContract]
	public class Proto10401206
	{
		[ProtoMember(1)]
		public long target_id;
		[ProtoMember(2)]
		public int type;
	}
}
