/*
 * Routes talisman-soul request notifications to the registered TalismanSoulProxy. The notification
 * name picks the proxy call, and the body is passed on as is, or unboxed to int for an activation
 * request. Any other name is ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TalismanSoulCommand : SimpleCommand
{
    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string name = notification.Name;
        TalismanSoulProxy proxy = Facade.RetrieveProxy(TalismanSoulProxy.NAME) as TalismanSoulProxy;
        switch (name)
        {
            case "sGetTalismanSoulInfo":
                proxy.sGetTalismanInfo();
                break;
            case "sActivityTalismanSoul":
                proxy.sActivityTalisman((int)body);
                break;
            case "sSoulTalisman":
                proxy.sSoulTailsman(body);
                break;
            case "sChangeTalisman":
                proxy.sChangeTalisman(body);
                break;
        }
    }
}
