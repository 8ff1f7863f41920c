/*
 * Forwards the charge-info and award notifications to FirstChargeProxy. The proxy is fetched once
 * and then cached, and notification bodies are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FirstChargeCommand : SimpleCommand
{
	private FirstChargeProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
			proxy = Facade.RetrieveProxy(FirstChargeProxy.NAME) as FirstChargeProxy;
		switch (notification.Name)
		{
			case "sGetChargeInfo":
				proxy.sGetChargeInfo();
				break;
			case "sGetChargeAward":
				proxy.sGetChargeAward();
				break;
		}
	}
}
