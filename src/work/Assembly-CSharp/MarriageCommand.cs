/*
 * Routes marriage notifications to MarriageProxy calls, unpacking each notification body into the
 * argument that call expects.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 婚姻:结缘信息、信物升级、离婚、求婚、补办婚礼、送花
/// </summary>
public class MarriageCommand : SimpleCommand
{
	MarriageProxy proxy;

	public override void Execute(INotification notification)
	{
		// The proxy is looked up once and cached on the command.
		if (proxy == null)
			proxy = Facade.RetrieveProxy(MarriageProxy.NAME) as MarriageProxy;
		switch (notification.Name)
		{
			case "sJieYuanInfo":
				proxy.sJieYuanInfo();
				break;
			case "sUpgradeKeepsake":
				proxy.sUpgradeKeepsake();
				break;
			case "sDivorce":
				proxy.sDivorce();
				break;
			case "sRequestMarryType":
				// Body must be a boxed int; any other type throws on the cast.
				proxy.sRequestMarryType((int)notification.Body);
				break;
			case "sMendMarry":
				proxy.sMendMarry((int)notification.Body);
				break;
			case "sGiveFlower":
				// Body must be a Hashtable with "id" and "item" keys, read by sGiveFlower.
				proxy.sGiveFlower(notification.Body as Hashtable);
				break;
		}
	}
}
