/*
 * Sends mall notifications to MallProxy, which is fetched once and cached. sGetMallInfo expects an
 * int shop type. Buy and gift expect a Hashtable holding the keys the proxy reads.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MallCommand : SimpleCommand
{
	MallProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
		}
		switch (notification.Name)
		{
		case "sGetMallInfo":
			proxy.sGetMallInfo((int)b);
			break;
		case "sMallBuy":
			proxy.sMallBuy((Hashtable)b);
			break;
		case "sMallGivePresent":
			proxy.sMallGivePresent((Hashtable)b);
			break;
		}
	}
}
