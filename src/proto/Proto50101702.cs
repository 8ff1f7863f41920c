/*
 * Sworn brotherhood reply: bond level, members, oath text and total bond value.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 结拜信息返回
	[ProtoContract]
	public class Proto50101702
	{
		[ProtoMember(1)]
		public int level;			//结拜情谊等级
		/// <summary>
		/// The list reads empty, not null, when absent.
		/// </summary>
		[ProtoMember(2)]
		public List<ProtoBrother> brother_list = new List<ProtoBrother>();	//结义兄弟(含自己)
		[ProtoMember(3)]
		public string promise;		//结义誓言
		[ProtoMember(4)]
		public int total_emotion;	//总情谊
	}
}
