/*
 * Holds the player's own team: a has-team flag, leader and state flags, the members and the
 * pending join requests. Both lists start empty rather than null.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 自己的队伍
	/// </summary>
	public class TeamVo
	{
		public bool hasTeam;
		public bool isLeager;		//自己是队长
		public int team_state;		//2: 队伍已在副本准备中
		public List<TeamMemVo> mems = new List<TeamMemVo>();
		public List<TeamMemVo> requestList = new List<TeamMemVo>();		//申请入队的人
	}
}
