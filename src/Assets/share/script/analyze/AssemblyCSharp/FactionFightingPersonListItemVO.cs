/*
 * One row of a personal ranking: rank, player, faction, force and score.
 */
namespace AssemblyCSharp
{
	// 天地宝库个人排行的一项
	public class FactionFightingPersonListItemVO
	{
		public int rank;
		public long playerId;
		public string playerName = "";
		public string factionName = "";
		public int force;
		public int score;
	}
}
