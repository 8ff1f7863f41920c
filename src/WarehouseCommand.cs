/*
 * Sends each warehouse notification to the matching WarehouseProxy request. The notification body
 * is passed along for put-in, sort, enable and take-out, and names that match no case are ignored.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;


using Proto;

public class WarehouseCommand : SimpleCommand
{
    private WarehouseProxy proxy;
    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        string msg = notification.Name;
        object body = notification.Body;
        // The proxy is looked up from the facade on the first Execute and then reused by later
        // calls on the same command instance.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(WarehouseProxy.NAME) as WarehouseProxy;
        }

        switch (msg)
        {
            case "sWarehouseInfo":
                proxy.sWarehouseInfo();
                break;
            case "sPutInWarehouse"://存入仓库
                proxy.sPutInWarehouse(body);
                break;
            case "sSortWarehouse"://仓库整理
                proxy.sSortWarehouse(body);
                break;
            case "sEnableWarehouse":
                proxy.sEnableWarehouse(body);
                break;
            case "sTakeOutWarehouse"://取出仓库
                proxy.sTakeOutWarehouse(body);
                break;
            default:
                break;
        }
    }
}
