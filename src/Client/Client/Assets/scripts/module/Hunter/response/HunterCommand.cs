/*
 * Routes hunter notifications to HunterProxy, which is fetched on the first Execute and cached.
 * The body is cast to a proto type for shop purchase and rank requests; other names are ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using Proto;

public class HunterCommand : PureMVC.Patterns.SimpleCommand
{
    private HunterProxy proxy;
	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		string type = notification.Name;
		
		if (proxy == null) {
            proxy = Facade.RetrieveProxy(HunterProxy.NAME) as HunterProxy;
		}
		
		switch (type) {
			case "sEnterHunter":
                proxy.sEnterHunter(body);
				break;
			
			case "sGetHunterShop":
                proxy.sGetShopInfo(body);
				break;
			
			case "sBuyHunterShop":
                proxy.sBuyShopItem(body as Proto11403003);
				break;
			case "sGetHunterRank":
                proxy.sGetRank(body as Proto10403004);
				break;
		}
	}
	}
