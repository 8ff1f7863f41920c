/*
 * Routes three talisman notifications by name to TalismanSoulProxy calls; unmatched names do
 * nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TalismanUpgradeCommand : SimpleCommand
{
    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        TalismanSoulProxy proxy = Facade.RetrieveProxy(TalismanSoulProxy.NAME) as TalismanSoulProxy;
        switch (notification.Name)
        {
            case "sGetTalismanUpgradeInfo":
                proxy.sGetTalismanInfo();
                break;
            case "sActivityTalismanUpgrade":
                // Body must be a boxed int here, or the cast throws; sUpgradeTalisman instead
                // receives it untyped.
                proxy.sActivityTalisman((int)body);
                break;
            case "sUpgradeTalisman":
                proxy.sUpgradeTalisman(body);
                break;
        }
    }
}
