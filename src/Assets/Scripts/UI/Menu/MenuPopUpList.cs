/*
 * Lazily builds one popup under the window UI root at panel depth 100 and reuses it. showWindow
 * rebuilds the buttons only when the type changes. A click runs the action chosen by the button's
 * GameObject name and then hides the popup. Look-info opens the other-player window, add-friend
 * calls FriendUtil, and the two leader buttons send the kick and transfer notifications with the
 * clicked role id.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 点人物时弹出的菜单:查看信息、加为好友;点一项后收起
/// </summary>
public class MenuPopUpList : MonoBehaviour
{
	public const int T_DEFAULT = 0;
	public const int T_FACTION_MEMBER = 1;
	public const int T_PEAK_VS_DEFAULT = 2;
	public const int T_PEAK_VS_LEAdER = 3;
	public const int T_PEAK_VS_TEAMER = 4;

	private const int BTN_WIDTH = 110;
	private const int BTN_HEIGHT = 40;

	private static MenuPopUpList instance;
	private MenuListVO vo;
	private int type = -1;
	private List<Button> buttonList;

	public static MenuPopUpList getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("MenuPopUpList");
			go.transform.parent = DataUtils.getWindowUIGo.transform;
			go.transform.localScale = Vector3.one;
			go.AddComponent<UIPanel>().depth = 100;
			instance = go.AddComponent<MenuPopUpList>();
		}
		return instance;
	}

	public void showWindow(int type, MenuListVO vo)
	{
		this.vo = vo;
		// For the same type the existing buttons are kept and only vo is swapped, so the button
		// actions use the latest target.
		if (buttonList == null || this.type != type)
		{
			if (buttonList != null)
				foreach (Button b in buttonList) Destroy(b.gameObject);
			buttonList = new List<Button>();
			addButton("lookInfoBtn", LanUtil.getValue("100022"));
			addButton("addFriendBtn", LanUtil.getValue("100020"));
			//巅峰之战队长对队员
			if (type == T_PEAK_VS_LEAdER)
			{
				addButton("kickBtn", "踢出战队");
				addButton("assignBtn", "转让队长");
			}
			this.type = type;
		}
		gameObject.SetActive(true);
	}

	private void addButton(string name, string text)
	{
		Button btn = UICreate.createButton(gameObject, "button", 0, 0, BTN_WIDTH, BTN_HEIGHT, 22);
		btn.name = name;
		btn.setText(text);
		btn.setSize(BTN_WIDTH, BTN_HEIGHT);
		// Buttons stack downward by list count, so the third button, at Count 2, sits at y -82.
		btn.setLocation(BTN_WIDTH / 2, -(BTN_HEIGHT + 1) * buttonList.Count, 0);
		btn.onClick = onBtnClick;
		buttonList.Add(btn);
	}

	private void onBtnClick(GameObject btn)
	{
		switch (btn.name)
		{
		case "lookInfoBtn":
			OtherPlayerData.currentWantLookRoleID = vo.roleID;
			OtherPlayerData.lookType = 2;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, 0));
			break;
		case "addFriendBtn":
			FriendUtil.addTo(vo.roleID, FriendUtil.TYPE_GOODFRIEND);
			break;
		case "kickBtn":
			AppFacade.getInstance().SendNotification("sPeakKickedTeam", vo.roleID);
			break;
		case "assignBtn":
			AppFacade.getInstance().SendNotification("sPeakAssignTeamer", vo.roleID);
			break;
		}
		gameObject.SetActive(false);
	}
}
