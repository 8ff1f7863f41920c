/*
 * Provides the friend-management tab: a background, a DragList of FriendItem rows bound to the
 * player's friend list, and five action buttons. The buttons walk the list's cells and collect the
 * ids of checked rows through FriendItem.Selected and GetId. Deletions go through a confirmation
 * alert before "sDelFriend" is sent, while moving to the black list sends "sAddFriendToList" at
 * once. init must run first; after building the UI it stores the manage-window index and a new
 * menu depth in FriendUtil, which FriendItem reads when binding and clicking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp{
public class FriendManager:MonoBehaviour,ITabbed{
		private Button invertDelBtn;
		private Button chooseDelBtn;
		private Button allDelBtn;
		private Button moveToBlackBtn;
		private Button allCancelBtn;
		private GameObject thisObject;
		private UIPanel uiPanel;
		private UIDraggablePanel uiDPanel;
		private DragList  dragList ; 
		private List<long> currentDelList;
		private object data;
		private groupSprite bgSprite;
		private void Start () {
			gameObject.name = "FriendManager";
			transform.localScale = Vector3.one;
		}
		
		protected void InitUI()
		{
			// Data is read before the list exists, so the first setData call below can bind it
			// once the list is built.
			data = PlayerData.getInstance().data.friendList.friendList;
			if(bgSprite == null){
				bgSprite =  UICreate.creategroupSprite(gameObject,"defaultBoard8",457,-174,930,346,0,1,84,46);
				bgSprite.depth = 1;
			}
			if (dragList == null)
			{
				// Set before the DragList builds its cells, because FriendItem reads it while
				// creating children.
				FriendItem.showSendFlowerButton = false;

				dragList = new DragList(gameObject , new Vector4(400, -105, 886 , 310 ), DragList.Horizontal,"dragList");
				dragList.setCell<FriendItem>(105, 438, 2, 1, 183, 0);
				dragList.setLocation(53,-67, -2);
				dragList.isHorizontalPage = false;
				dragList.setBarVisible(false);
				dragList.depth = PopupUtil.getNewDepth();
				if(data!=null)
					setData(data);
			}
			
		if(invertDelBtn == null)
		{
			invertDelBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
			invertDelBtn.setText(LanUtil.getValue("100012"));
			invertDelBtn.setLocation(135, -380, -10);
			invertDelBtn.setSize(125,54);
			invertDelBtn.name = "invertDelBtn";
			invertDelBtn.onClick = oninvertDelBtnBtnClick;
		}

		if(chooseDelBtn == null)
		{
			chooseDelBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
			chooseDelBtn.setText(LanUtil.getValue("100013"));
			chooseDelBtn.setLocation(285, -380, -10);
			chooseDelBtn.setSize(125,54);
			chooseDelBtn.name = "chooseDelBtn";
			chooseDelBtn.onClick = onchooseDelBtnBtnClick;
		}

		if(allDelBtn == null)
		{
			allDelBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
			allDelBtn.setText(LanUtil.getValue("100014"));
			allDelBtn.setLocation(435, -380, -10);
			allDelBtn.setSize(125,54);
			allDelBtn.name = "allDelBtn";
			allDelBtn.onClick = onallDelBtnBtnClick;
		}

		if(moveToBlackBtn == null)
		{
			moveToBlackBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
			moveToBlackBtn.setText(LanUtil.getValue("100015"));
			
			moveToBlackBtn.setLocation(585, -380, -10);
			moveToBlackBtn.setSize(125,54);
			moveToBlackBtn.name = "moveToBlackBtn";
			moveToBlackBtn.onClick = onmoveToBlackBtnBtnClick;
		}
		if(allCancelBtn == null)
		{
			allCancelBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 54, 22);
			allCancelBtn.setText(LanUtil.getValue("100016"));
			
			allCancelBtn.setLocation(735, -380, -10);
			allCancelBtn.setSize(125,54);
			allCancelBtn.name = "allCancelBtn";
			allCancelBtn.onClick = onallCancelBtnBtnClick;
		}
	}
		
		/// <summary>
		/// Flips every row's checkbox, then passes the rows that are now checked straight to the
		/// delete confirmation.
		/// </summary>
		private void oninvertDelBtnBtnClick(GameObject btn)
		{//反选
			List<long> result = new List<long>();
			List<ListCell> lists = dragList.list.cellList;
			var list = lists;
			var len = list.Count;
			ListCell cell;
			for (var i = 0; i < len; i++) 
			{
				cell = list[i];
				(cell as FriendItem).Selected = !(cell as FriendItem).Selected;
				if((cell as FriendItem).Selected)
				{
					result.Add((cell as FriendItem).GetId());
				}
			}
			delFriend(result);
		}

		private void onchooseDelBtnBtnClick(GameObject btn)
		{//选中
			List<long> result = new List<long>();
			List<ListCell> lists = dragList.list.cellList;
			var list = lists;
			var len = list.Count;
			ListCell cell;
			for (var i = 0; i < len; i++) 
			{
				cell = list[i];
				if((cell as FriendItem).Selected)
				{
					result.Add((cell as FriendItem).GetId());
				}
			}
			delFriend(result);
		}

		/// <summary>
		/// Checks every row and asks to delete all of them.
		/// </summary>
		private void onallDelBtnBtnClick(GameObject btn)
		{
			List<long> result = new List<long>();
			List<ListCell> lists = dragList.list.cellList;
			var list = lists;
			var len = list.Count;
			ListCell cell;
			for (var i = 0; i < len; i++) 
			{
				cell = list[i];
				(cell as FriendItem).Selected = true;
				result.Add((cell as FriendItem).GetId());
			}
			delFriend(result);
		}
		private void onmoveToBlackBtnBtnClick(GameObject btn)
		{
			List<long> result = new List<long>();
			List<ListCell> lists = dragList.list.cellList;
			var list = lists;
			var len = list.Count;
			ListCell cell;
			for (var i = 0; i < len; i++) 
			{
				cell = list[i];
				if ((cell as FriendItem).Selected)
				{
					result.Add((cell as FriendItem).GetId());
				}
			}
			// The checked ids are sent with type 3, directly and without the confirmation step
			// used for deletion.
			Hashtable hash = new Hashtable();
			hash.Add("list",result);
			
			hash.Add("type", 3);
			AppFacade.getInstance().SendNotification("sAddFriendToList", hash);   
		}
		
		/// <summary>
		/// The list is kept in currentDelList so delCallBack can send it after the user confirms.
		/// An empty list only shows a notice.
		/// </summary>
		private void delFriend(List<long> result)
		{
			if (result.Count > 0)
			{
				currentDelList = result;
				MyAlert.getInstance().showWindow(LanUtil.getValue(100031),new MyAlert.ConfirmCallback(delCallBack), LanUtil.getValue(100032), null);
			}
			else
			{
				OperateAlert.getInstance().show ( LanUtil.getValue("100017") );
			}
		}

		private void delCallBack()
		{
			if (currentDelList != null)
			{
				AppFacade.getInstance().SendNotification("sDelFriend", currentDelList);
			}
		}
		private void onallCancelBtnBtnClick(GameObject btn)
		{
			List<ListCell> lists = dragList.list.cellList;
			var list = lists;
			var len = list.Count;
			ListCell cell;
			for (var i = 0; i < len; i++) 
			{
				cell = list[i];
				(cell as FriendItem).Selected = false;
			}
		}

		/// <summary>
		/// Keeps the data even while the list is not built yet; the list expects a
		/// List&lt;object&gt;, and refresh redraws the rows.
		/// </summary>
		public void setData(object d)
		{
			data = d;
			if (dragList == null) return;
			dragList.setListData((d as List<object>));
			dragList.refresh();
		}


		public void init()
		{
			InitUI();
			FriendUtil.currentWinIndex = FriendUtil.TYPE_FRIEND_MANAGE_WINDOW;
			FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();
		}
		
		public bool isCreated()
		{
			return true;
		}

		public string getTitle()
		{
			return LanUtil.getValue(100004);
		}
		
		public string getEnglishTitle()
		{
			return "FriendManager";
		}
		
		/// <summary>
		/// Disposes the list and drops the button and background references.
		/// </summary>
		public void dispose()
		{
			if (dragList != null)
			{
				dragList.dispose();
				dragList = null;
			}
			if (invertDelBtn != null)
				invertDelBtn = null;
			if (chooseDelBtn != null)
				chooseDelBtn = null;
			if (allCancelBtn != null)
				allCancelBtn = null;
			if (moveToBlackBtn != null)
				moveToBlackBtn = null;
			if (allDelBtn != null) 
				allDelBtn = null;
			if(bgSprite != null)
			{
				bgSprite = null;
			}
		}
	}
}
