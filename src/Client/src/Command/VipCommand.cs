/*
 * Turns VIP "s…" notifications into calls on VipProxy. Each Execute reads the name and body, looks
 * up the proxy once, and forwards the body cast to int as the argument. Views such as VipGiftItem
 * and VipItem send these names through AppFacade.
 */
using System;
using UnityEngine;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;


//************VIP系统相关指令**************
public class VipCommand : SimpleCommand
{
    /// <summary>
    /// Cached after the first lookup, so later Execute calls on this instance skip RetrieveProxy.
    /// </summary>
    private VipProxy proxy;


    public override void Execute(INotification notification)
    {

        System.Object obj = notification.Body;
        string name = notification.Name;
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(VipProxy.NAME) as VipProxy;
        }

        switch (name)
        {
            case "sVipInfo":
                proxy.sVipInfo();
                break;
            // The body must be a boxed int, here the VIP type from VipGiftItem.buyHandler; any
            // other type throws on the unboxing cast.
            case "sGetGifts":
                proxy.sGetlift((int)obj);
                break;
            case "sBuyVipCard":
                proxy.sUseVipCard((int)obj);
                break;
            case "sGetFashion":
                break;
            case "sUseFashion":
                proxy.sUseFashion((int)obj);
                break;
            case "sGetVipPrice":
                proxy.sGetVipPrice((int)obj);
                break;
        }
       
    }
}
