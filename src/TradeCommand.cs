/*
 * Routes trade notifications to TradeProxy. Execute looks up the proxy once and caches it, then
 * maps each notification name to the proxy's matching send method, passing the body through or
 * unboxing it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System;
using UnityEngine;
public class TradeCommand : SimpleCommand {
    private TradeProxy proxy;
	// Execute
   
	public override void Execute(INotification notification)
	{
                base.Execute(notification);
                String name = notification.Name;
                System.Object body = notification.Body;
                // The proxy is fetched from the facade on the first Execute and reused afterwards,
                // so it must already be registered under TradeProxy.NAME.
                if (proxy == null) {
                    proxy = Facade.RetrieveProxy(TradeProxy.NAME) as TradeProxy;
                }
                switch (name) {
                    case "sRequestTrade":
                        // Unboxing needs the exact boxed type: a body boxed as int throws
                        // InvalidCastException here, so senders must pass a long.
                        proxy.sRequestTrade((long) body);
                        break;
                    case "sRespondTradeRequest":
                        proxy.sRespondTradeRequest((int) body);
                        break;
                    case "sPutInTrade":
                        proxy.sPutInTrade(body);
                        break;
                    case "sTakeOutTrade":
                        proxy.sTakeOutTrade(body);
                        break;
                    case "sLockTrade":
                        proxy.sLockTrade();
                        break;
                    case "sApplyTrade":
                        proxy.sApplyTrade();
                        break;
                    case "sCancelTrade":
                        proxy.sCancelTrade();
                        break;
                }
	}
}
