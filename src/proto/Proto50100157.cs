/*
 * Reply with the player's own current stats, asked for when the character window opens; any field
 * absent on the wire reads as 0.
 */
using ProtoBuf;

namespace Proto
{
	// 自己的属性返回(人物窗口打开时请求,10100157 无内容)
	[ProtoContract]
	public class Proto50100157
	{
		[ProtoMember(1)]
		public int killing_value;	//杀戮值
		[ProtoMember(2)]
		public int hp;
		[ProtoMember(3)]
		public int max_hp;
		[ProtoMember(4)]
		public int mp;
		[ProtoMember(5)]
		public int max_mp;
		/// <summary>
		/// exp is a long, unlike the int stats around it, so it can hold values past the int range.
		/// </summary>
		[ProtoMember(6)]
		public long exp;
		[ProtoMember(7)]
		public int attack_lower;
		[ProtoMember(8)]
		public int attack_upper;
		[ProtoMember(9)]
		public int defence_lower;
		[ProtoMember(10)]
		public int defence_upper;
		[ProtoMember(11)]
		public int hit;
		[ProtoMember(12)]
		public int dodge;
		[ProtoMember(13)]
		public int crit;
		[ProtoMember(14)]
		public int toughness;
		[ProtoMember(15)]
		public int lucky;
	}
}
