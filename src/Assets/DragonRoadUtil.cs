namespace AssemblyCSharp
{
	/// <summary>
	/// 龙道活动的状态
	/// </summary>
	public class DragonRoadUtil
	{
		// 龙道活动的阶段,2时不能点超链接
		public static int gameState = 0;
	}
}
