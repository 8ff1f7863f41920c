/*
 * Routes other-player notifications to OtherPlayerInforProxy and keeps the proxy after the first
 * lookup. "sGetOtherInfo" is the request OtherPlayerPanel sends. "sOtherPetMountInfo" passes its
 * body through unchanged, and other names do nothing.
 */
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using AssemblyCSharp;
using Proto;
/// <summary>
/// 查看其他角色信息
/// </summary>

public class otherPlayerInfoCommand : SimpleCommand
{
    private OtherPlayerInforProxy proxy;
    public override void  Execute(INotification notification)
    {
        object mu = notification.Body;
        string name = notification.Name;
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(OtherPlayerInforProxy.NAME) as OtherPlayerInforProxy;
        }
        switch (name)
        {
            case "sGetOtherInfo":
            proxy.sOtherInfo();
                break;
            case "sOtherPetMountInfo":
            proxy.sOtherPetInfo(mu);
                break;
        }

    }


}
