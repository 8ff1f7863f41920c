/*
 * Routes three request notifications to MagicTowerProxy. It looks the proxy up from the facade on
 * the first Execute and reuses it afterwards.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class MagicTowerCommand:SimpleCommand
{
    private MagicTowerProxy proxy;

    public override void Execute (INotification notification)
    {
        var _data = notification.Body;
        var _notifyname = notification.Name;

        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy (MagicTowerProxy.NAME) as MagicTowerProxy;
        }

        switch (_notifyname)
        {
            case "sGetWindowInfo":
                // The body must be a boxed int; a long or other boxed type throws
                // InvalidCastException on this unboxing cast.
                proxy.sGetWindowInfo((int)_data);
                break;

            case "sFuBenTeam":
                proxy.sGetFubenTeam();
                break;
            case "sSavePeople":
                // Convert.ToInt64 accepts any convertible body, such as an int or a numeric
                // string.
                proxy.sSavePeople(Convert.ToInt64(_data));
                
                break;
        }
    }
}
