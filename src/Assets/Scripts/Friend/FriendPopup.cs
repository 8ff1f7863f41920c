/*
 * Shows a friend-picker popup. The static show records which caller opened it, creates the single
 * popup object if none exists, and shows it. OnStart lists the cached friend list in a horizontal
 * drag list and asks the server for the list when it is empty. FriendProxy calls setData again
 * once the list arrives.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 好友名单弹窗：选一个好友交给打开它的界面（如写邮件）
/// </summary>
public class FriendPopup : Window
{
    public static FriendPopup friendPopUp;
    public static string WhichOneOpenMe = "";
    private DragList dragList;
    private int preWinIndex;   //打开前好友名单的页(关时还原)

    public static void show(string whichOne)
    {
        WhichOneOpenMe = whichOne;
        if (friendPopUp == null)
        {
            GameObject go = new GameObject();
            friendPopUp = go.AddComponent<FriendPopup>();
            go.name = "FriendPopup";
        }
        friendPopUp.show();
    }

    protected override void OnStart()
    {
        setSize(480, 440);
        FriendItem.showSendFlowerButton = false;
        // The previous page index is saved here and restored in destroy, so currentWinIndex reads
        // as the popup only while the popup is open.
        preWinIndex = FriendUtil.currentWinIndex;
        FriendUtil.currentWinIndex = FriendUtil.TYPE_FRIEND_POPUP;
        dragList = new DragList(content, new Vector4(182, -140, 440, 330), DragList.Horizontal, "dragList");
        dragList.setCell<FriendItem>(105, 438, 1, 1, 183, 0);
        dragList.setLocation(40, -60, -2);
        dragList.setBarVisible(false);
        setData();
        if (PlayerData.getInstance().data.friendList.friendList.Count == 0)
            AppFacade.getInstance().SendNotification("sGoodFriendInfo");//还没有好友名单时先要
    }

    /// <summary>
    /// 好友名单(点一个发 sClickFriendItem)
    /// </summary>
    public void setData()
    {
        // setData can be called before OnStart has built the list, so the null check makes such an
        // early call do nothing.
        if (dragList != null)
            dragList.setListData(PlayerData.getInstance().data.friendList.friendList);
    }

    public override void destroy()
    {
        FriendUtil.currentWinIndex = preWinIndex;
        base.destroy();
    }
}
