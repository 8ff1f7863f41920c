/*
 * A wash reply holding the item id, a luck number and a list of ProtoEquipPolishStruct results.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 洗练(回复):幸运值与洗出的属性组(单次一组,批量八组)
	[ProtoContract]
	public class Proto51400605
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int luck_num;
		/// <summary>
		/// The class fixes no count for this list, so a reader must not assume one.
		/// </summary>
		[ProtoMember(3)]
		public List<ProtoEquipPolishStruct> wash_result = new List<ProtoEquipPolishStruct>();
	}
}
