/*
 * Routes faction shop notifications to FactionShopProxy, found on first use. Info takes an int
 * body and exchange takes a Hashtable, so a body of another type makes the cast throw.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FactionShopCommand : SimpleCommand
{
	FactionShopProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(FactionShopProxy.NAME) as FactionShopProxy;
		}
		switch (notification.Name)
		{
		case "sGetFactionShopInfo":
			proxy.sGetFactionShopInfo((int)b);
			break;
		case "sExchangeFactionShop":
			proxy.sExchangeFactionShop((Hashtable)b);
			break;
		}
	}
}
