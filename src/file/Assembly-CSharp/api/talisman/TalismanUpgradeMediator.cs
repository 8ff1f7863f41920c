/*
 * Links the talisman upgrade window to the notification bus. It subscribes to five names and
 * passes each body, cast to the type that name carries, to one window method. The view property
 * re-casts the view component on every access, so it is null if that component is not a
 * TalismanUpgradeWindow.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TalismanUpgradeMediator : Mediator
{
    public const string NAME = "TalismanUpgradeMediator";

    public TalismanUpgradeMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public TalismanUpgradeWindow view
    {
        get { return ViewComponent as TalismanUpgradeWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ClickTalisman");
        list.Add("rGetTalismanUpgradeInfo");
        list.Add("rActivityTalismanUpgrade");
        list.Add("rUpgradeTalisman");
        list.Add("rChangeTalisman");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        // The as casts below give null on a wrong body type, but the bool unbox in rChangeTalisman
        // throws.
        object body = notification.Body;
        switch (notification.Name)
        {
            case "ClickTalisman":
                view.SetData(body as TalismanVo);
                break;
            case "rActivityTalismanUpgrade":
                view.ActivityTalisman(body as TalismanVo);
                break;
            case "rGetTalismanUpgradeInfo":
                view.SetListData(body as List<object>);
                break;
            case "rUpgradeTalisman":
                // The body is passed uncast, and UpdateData decides its type.
                view.UpdateData(body);
                break;
            case "rChangeTalisman":
                view.ChangeBtnState((bool)body);
                break;
        }
    }
}
