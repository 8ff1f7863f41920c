/*
 * Holds only a list of PActPanelInfo entries, which is empty by default.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 活动面板的子活动列表
	[ProtoContract]
	public class Proto51400009
	{
		[ProtoMember(1)]
		public List<PActPanelInfo> act_list = new List<PActPanelInfo>();
	}
}
