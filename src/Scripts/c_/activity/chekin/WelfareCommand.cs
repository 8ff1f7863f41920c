/*
 * Routes sGetWelfareInfo and sGetWelfareIndex to WelfareProxy, caching the proxy after the first
 * lookup. Any other notification name does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class WelfareCommand : SimpleCommand
{
	private WelfareProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
			proxy = Facade.RetrieveProxy(WelfareProxy.NAME) as WelfareProxy;
		switch (notification.Name)
		{
			case "sGetWelfareInfo":
				proxy.sGetWelfareInfo();
				break;
			case "sGetWelfareIndex":
				proxy.sGetWelfareIndex();
				break;
		}
	}
}
