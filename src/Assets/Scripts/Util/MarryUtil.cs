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
		public static Proto.Proto80101401 selfData;	//正在播放的婚礼

		/// <summary>
		/// 花车、婚礼坐骑上新郎的模型(新娘为 xianlv2)
		/// </summary>
		public static string getHubandSrc()
		{
			return "xianlv1";
		}
	}
}
