/*
 * Three repeated int fields, one per draw size, each holding a cost.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 宝箱面板信息(回复):单抽、十连、五十连的花费[元宝, 赠送铜币]
	[ProtoContract]
	public class Proto51400902
	{
		/// <summary>
		/// The class does not check how many entries each cost list actually has.
		/// </summary>
		[ProtoMember(1)]
		public List<int> cost_one = new List<int>();
		[ProtoMember(2)]
		public List<int> cost_ten = new List<int>();
		[ProtoMember(3)]
		public List<int> cost_fifty = new List<int>();
	}
}
