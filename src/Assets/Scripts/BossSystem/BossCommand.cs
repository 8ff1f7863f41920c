/*
 * Routes sBossInfo and sEnterScene to BossProxy. The proxy is fetched from the facade on first
 * use, and each body is cast to the type the proxy method takes.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BossCommand : SimpleCommand
{
	BossProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(BossProxy.NAME) as BossProxy;
		}
		switch (notification.Name)
		{
		case "sBossInfo":
			proxy.sBossInfo((int)notification.Body);
			break;
		case "sEnterScene":
			proxy.sEnterScene((Hashtable)notification.Body);
			break;
		}
	}
}
