using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TalismanUpgradeCommand : SimpleCommand
{
    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        TalismanUpgradeProxy proxy = Facade.RetrieveProxy(TalismanUpgradeProxy.NAME) as TalismanUpgradeProxy;
        switch (notification.Name)
        {
            case "sGetTalismanUpgradeInfo":
                proxy.sGetTalismanInfo();
                break;
            case "sActivityTalismanUpgrade":
                proxy.sActivityTalisman((int)body);
                break;
            case "sUpgradeTalisman":
                proxy.sUpgradeTalisman(body);
                break;
        }
    }
}
