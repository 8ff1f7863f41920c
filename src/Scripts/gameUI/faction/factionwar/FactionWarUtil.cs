namespace AssemblyCSharp
{
	/// <summary>
	/// 仙盟守护排行的翻页
	/// </summary>
	public class FactionWarUtil
	{
		public static int page = 1;			//当前页
		public static int totalPage = 1;	//总页数
	}
}
