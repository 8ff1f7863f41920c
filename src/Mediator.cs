/*
 * Relays three notifications to the WriteMailPane it wraps: a selected item, a friend picked in
 * the friend popup, and the send result. WriteMailPane registers it on start and removes it by the
 * NAME string on destroy.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;


public class WriteMailMediator : Mediator
{
    public const string NAME = "WriteMailMediator";

    public WriteMailMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public WriteMailPane getView()
    {
        return ViewComponent as WriteMailPane;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> interests = new List<string>();
        interests.Add("sClickFriendItem");//选中好友后
        interests.Add("rSendMail");//发送返回
        interests.Add("sPutItemInMail"); //发送邮件包来选中物品
        return interests;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "sPutItemInMail":
                getView().setItemMailNumber(body);
                break;
            // Handled only when the friend popup was opened for writeMail; the popup is closed and
            // the friend's name becomes the recipient.
            case "sClickFriendItem":
                if (FriendPopup.WhichOneOpenMe == "writeMail")
                {
                    FriendPopup.friendPopUp.destroy();
                    getView().setSendMail((body as FriendVO).name);
                }
                break;
            case "rSendMail":
                getView().retunWriteMail((int)body);
                break;
        }
    }
}
