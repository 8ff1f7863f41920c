/*
 * Shows nearby players as a horizontal list of FriendItem cells. Awake publishes the component as
 * instance, SetData builds the list on its first call and then fills it from the nearby list in
 * PlayerData, and UpdateData redraws only the cells whose id matches.
 */
namespace AssemblyCSharp
{
	using UnityEngine;

	/// <summary>
	/// 任务栏里的附近玩家页；列表由社交模块的附近数据填
	/// </summary>
	public class NearUserPanel : MonoBehaviour
	{
		public static NearUserPanel instance;
		private DragList dragList;

		void Awake()
		{
			instance = this;
		}

		public void setVisible(bool b)
		{
			gameObject.SetActive(b);
		}

		/// <summary>
		/// 附近玩家的数据到了
		/// </summary>
		public void SetData()
		{
			if (dragList == null)
			{
				// This is a static flag on FriendItem, and it is set before any cell of this list
				// is created.
				FriendItem.showSendFlowerButton = false;
				dragList = new DragList(gameObject, new Vector4(150, -160, 440, 320), DragList.Horizontal, "dragList");
				dragList.setCell<FriendItem>(105, 438, 1, 1, 183, 0);
				dragList.setBarVisible(false);
			}
			FriendUtil.currentWinIndex = FriendUtil.TYPE_NEAR_WINDOW;
			dragList.setListData(PlayerData.getInstance().data.friendList.nearList);
		}

		/// <summary>
		/// 一个附近玩家的数据变了
		/// </summary>
		public void UpdateData(long id)
		{
			// Until SetData has run there are no cells, so there is nothing to redraw.
			if (dragList == null)
				return;
			foreach (ListCell cell in dragList.list.cellList)
			{
				if ((cell as FriendItem).GetId() == id)
					cell.setValue(cell.data);
			}
		}
	}
}
