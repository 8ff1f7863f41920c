/*
 * Dispatches pack notifications to PackProxy, fetching the proxy from the facade on first use.
 * Each case casts the body to what the proxy method takes: an int for pack info and sorting, a
 * Hashtable for most of the others, and nothing for selling everything. A body that is not an int
 * throws in the int cases.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PackCommand : SimpleCommand
{
	PackProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(PackProxy.NAME) as PackProxy;
		}
		switch (notification.Name)
		{
		case "sGetPackInfo":
			proxy.sGetPackInfo((int)b);
			break;
		case "sGetPackCellOpenInfo":
			proxy.sGetPackCellOpenInfo((Hashtable)b);
			break;
		case "sOpenPackCell":
			proxy.sOpenPackCell((Hashtable)b);
			break;
		case "sPackSort":
			proxy.sPackSort((int)b);
			break;
		case "sUsePackItem":
			proxy.sUsePackItem((Hashtable)b);
			break;
		case "sSellItem":
			proxy.sSellItem((Hashtable)b);
			break;
		case "sDropPackItem":
			proxy.sDropPackItem((Hashtable)b);
			break;
		case "sSaleAllItem":
			proxy.sSaleAllItem();
			break;
		case "sGetoffEquip":
			proxy.sGetoffEquip((Hashtable)b);
			break;
		}
	}
}
