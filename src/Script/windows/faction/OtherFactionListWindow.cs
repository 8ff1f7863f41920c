/*
 * Lazily creates one window object for the list of other factions. After the later start step it
 * requests the current page. A reply given to setData is stored in data before the base list
 * handles it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
	/// <summary>
	/// 已有帮派时看其他帮派的列表窗口
	/// </summary>
	public class OtherFactionListWindow : FactionListBase
	{
		private static OtherFactionListWindow instance;
		public Hashtable data;		//帮派列表的返回

		public static OtherFactionListWindow getInstance()
		{
			// A GameObject is created only on the first call; later calls return the same
			// component.
			if (instance == null)
			{
				GameObject go = new GameObject();
				instance = go.AddComponent<OtherFactionListWindow>();
				go.name = "OtherFactionListWindow";
			}
			return instance;
		}

		protected override void OnStart()
		{
			base.OnStart();
			dragList.setCell<OtherFactionListItem>(56, 1077, 1, 1, 180, 0);
		}

		protected override void OnLaterStart()
		{
			base.OnLaterStart();
			reqData();
		}

		public override void reqData()
		{
			// The body is a two-element list: currentPageIndex from the base class, followed by 0.
			AppFacade.getInstance().SendNotification("sFactionList", new List<int> { currentPageIndex, 0 });
		}

		public override void setData(Hashtable result)
		{
			data = result;
			base.setData(result);
		}
	}
}
