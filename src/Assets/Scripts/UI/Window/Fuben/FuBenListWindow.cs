namespace AssemblyCSharp
{
	/// <summary>
	/// 副本列表窗口，按钮列表切换单人、双人、多人副本
	/// </summary>
	public class FuBenListWindow : Window
	{
		public static int SelectFuBenId = 0;	//打开时要选中的副本
		public string currType = "";
		public static System.Collections.Generic.Dictionary<string, object> addSelectData;	//要买次数的副本（副本配置加 left_buy_times）

		public void setType(string type)
		{
			currType = type;
		}
	}
}
