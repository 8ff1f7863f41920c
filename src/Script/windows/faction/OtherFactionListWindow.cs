using System.Collections;
using UnityEngine;
namespace AssemblyCSharp
{
	/// <summary>
	/// 已有帮派时看其他帮派的列表窗口
	/// </summary>
	public class OtherFactionListWindow : Window
	{
		private static OtherFactionListWindow instance;
		public Hashtable data;		//帮派列表的返回

		public static OtherFactionListWindow getInstance()
		{
			if (instance == null)
			{
				GameObject go = new GameObject();
				instance = go.AddComponent<OtherFactionListWindow>();
				go.name = "OtherFactionListWindow";
			}
			return instance;
		}

		public void setData(Hashtable result)
		{
			data = result;
		}
	}
}
