/*
 * Holds three lists that each start empty. Entries are typed object, so readers must cast them.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 玩家的好友名单、黑名单与附近的玩家(FriendVO)
	/// </summary>
	public class FriendListVO
	{
		public List<object> friendList = new List<object>();
		public List<object> blackList = new List<object>();
		public List<object> nearList = new List<object>();
	}
}
