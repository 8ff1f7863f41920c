/*
 * One row of a faction ranking: rank, faction id, leader, faction name, force and score.
 */
namespace AssemblyCSharp
{
	// 天地宝库帮派排行的一项
	public class FactionFightingFactionListItemVO
	{
		public int rank;
		public long factionId;
		public string leaderName = "";
		public string factionName = "";
		public int factionForce;
		public int factionScore;
	}
}
