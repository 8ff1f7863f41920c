/*
 * Connects the login-gift window to PureMVC notifications. It listens only for rGetLoginGift,
 * which LoginGiftProxy sends after a successful claim, and hands the claimed day to the window's
 * TookGift.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class LoginGiftMediator : Mediator
{
    public new const string NAME = "LoginGiftMediator";

    public LoginGiftMediator(object viewComponent)
        : base(LoginGiftMediator.NAME, viewComponent)
    {
    }

    public AssemblyCSharp.LoginGiftWindow getView()
    {
        // Yields null when the view component is not a LoginGiftWindow.
        return ViewComponent as AssemblyCSharp.LoginGiftWindow;
    }
	
    public override IList<string> ListNotificationInterests()
    {
        List<string> noteList = new List<string>();
        noteList.Add("rGetLoginGift");
        return noteList;
    }
	
    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object o = notification.Body;

        switch (name)
        {
            case "rGetLoginGift":
                // The body is the draw_day from the server reply, boxed as an int.
                getView().TookGift((int)o);
                break;

            default:
                break;
        }
    }
}
