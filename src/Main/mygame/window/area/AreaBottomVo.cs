namespace AssemblyCSharp
{
	/// <summary>
	/// 竞技场的一条对决记录
	/// </summary>
	public class AreaBottomVo
	{
		public int type;			//0 自己挑战的,1 被挑战
		public bool isWin;
		public bool rankChange;		//名次变了
		public string name;			//对手
		public int rank;			//对决后的名次
		public int passTime;		//过去了多少秒
	}
}
