/*
 * Protobuf contract for one BOSS record from the server. Fields 1 to 13 are encoded by their
 * ProtoMember tags, so changing a tag breaks decoding. now_id and PresentList carry no tag and are
 * not serialized.
 */
using System.Collections.Generic;
using Proto;
using ProtoBuf;

namespace AssemblyCSharp
{
	// BOSS 信息
	[ProtoContract]
	public class ProtoBossVO
	{
		[ProtoMember(1)]
		public long BossId;
		[ProtoMember(2)]
		public int BossSort;
		[ProtoMember(3)]
		public string BossName;
		[ProtoMember(4)]
		public int BossLevel;
		[ProtoMember(5)]
		public int born_time;
		[ProtoMember(6)]
		public ProtoPixelPoint vec2pos = new ProtoPixelPoint();
		[ProtoMember(7)]
		public int scene_id;
		[ProtoMember(8)]
		public int color;
		[ProtoMember(9)]
		public int State;
		[ProtoMember(10)]
		public int lefttime;
		[ProtoMember(11)]
		public int packenough;
		[ProtoMember(12)]
		public long last_role_id;
		[ProtoMember(13)]
		public string last_role_name;
		public long now_id;				// 面板当前选中的 BOSS（客户端）
		public List<object> PresentList;	// 掉落奖励配置（客户端）
	}
}
