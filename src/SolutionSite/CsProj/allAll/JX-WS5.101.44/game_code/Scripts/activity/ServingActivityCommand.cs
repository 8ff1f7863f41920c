/*
 * Routes three activity notifications to the proxy's send methods, casting the body to int for
 * panel info and opening, and to Hashtable for awards; other notification names are ignored.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ServingActivityCommand : SimpleCommand
{
	ServingActivityProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(ServingActivityProxy.NAME) as ServingActivityProxy;
		}
		switch (notification.Name)
		{
		case "sGetActivityPanelInfo":
			proxy.sGetActivityPanelInfo((int)b);
			break;
		case "sOpenActivity":
			proxy.sOpenActivity((int)b);
			break;
		case "sGetActivityAward":
			proxy.sGetActivityAward((Hashtable)b);
			break;
		}
	}
}
