/*
 * Protobuf update with the number of monsters left and a list of ProtoMonster remaining amounts.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 诛仙副本怪物更新
	[ProtoContract]
	public class Proto80400902
	{
		[ProtoMember(1)]
		public int left_monster;
		[ProtoMember(2)]
		public List<ProtoMonster> monster_rec = new List<ProtoMonster>();
	}
}
