using UnityEngine;

/// <summary>
/// 好友名单弹窗：选一个好友交给打开它的界面（如写邮件）
/// </summary>
public class FriendPopup : Popup
{
    public static FriendPopup friendPopUp;
    public static string WhichOneOpenMe = "";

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
}
