/*
 * Connects PureMVC notifications to the LoveGiftWindow view. "rLoveGiftInfo" passes the server
 * reply into setData, and "updateGold" makes the view request fresh data.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System.Collections.Generic;

public class LoveGiftMediator : Mediator
{
    public const string NAME = "LoveGiftMediator";

    public LoveGiftMediator(object viewComponent) : base("LoveGiftMediator", viewComponent)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        // Only these two names reach HandleNotification.
        return new List<string> { "rLoveGiftInfo", "updateGold" };
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        string str = name;
        if (str != null)
        {
            // The test is inverted: anything that is not "rLoveGiftInfo" falls here, and only
            // "updateGold" acts; any other name is ignored.
            if (!(str == "rLoveGiftInfo"))
            {
                if (str == "updateGold")
                {
                    this.view.refreshData();
                }
            }
            else
            {
                this.view.setData(body as Proto51401806);
            }
        }
    }

    public LoveGiftWindow view
    {
        get
        {
            // Null when the registered view component is not a LoveGiftWindow.
            return (base.ViewComponent as LoveGiftWindow);
        }
    }
}
