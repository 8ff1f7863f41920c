namespace AssemblyCSharp
{
	/// <summary>
	/// 结婚:送花的对象、是否已婚、信物
	/// </summary>
	public class MarryUtil
	{
		public static long selectedUserId;	//送花的对象
		public static bool isMarried;
		public static int keepsakeId;		//信物 id
	}
}
