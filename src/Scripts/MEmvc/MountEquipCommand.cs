/*
 * Routes mount-equipment PureMVC notifications by name to MountEquipProxy. The proxy is looked up
 * on the first Execute and then kept, and names not listed are ignored. Each call passes the
 * notification body; "sPutUpEquip" goes to sPutOnEquip.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

class MountEquipCommand : SimpleCommand
{
    MountEquipProxy proxy;
    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        string nName = notification.Name;
        object body = notification.Body;

        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(MountEquipProxy.NAME) as MountEquipProxy;
        }

        switch (nName)
        {
            case "sMountEquipPanelInfo":
                proxy.sMountEquipPanelInfo();
                break;
            case "sPutUpEquip":
                proxy.sPutOnEquip(body);
                break;
            case "sGetOffEquip":
                proxy.sGetOffEquip(body);
                break;
            case "sEquipCompound":
                proxy.sEquipCompound(body);
                break;
            default:
                break;
        }
    }
}
