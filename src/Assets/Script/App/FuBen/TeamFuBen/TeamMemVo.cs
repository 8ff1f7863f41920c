namespace AssemblyCSharp
{
	/// <summary>
	/// 队伍成员（也用于申请入队的人）
	/// </summary>
	public class TeamMemVo
	{
		public long id;
		public string name;
		public int lv;
		public int career;
		public int fighting;		//战斗力
		public bool isLeader;		//队长
		public int onLine;			//3: 离线
	}
}
