namespace AssemblyCSharp
{
	/// <summary>
	/// 组队
	/// </summary>
	public class TeamUtil
	{
		/// <summary>
		/// 邀请玩家组队(交给副本组队的邀请)
		/// </summary>
		public static void createTeam(long roleId)
		{
			AppFacade.getInstance().SendNotification("sFubenInviteToTeam", roleId);
		}
	}
}
