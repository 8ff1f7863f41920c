/*
 * Routes sGetServerFlag to PayProxy, looking the proxy up on the first Execute of this instance
 * and keeping it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 充值相关指令
/// </summary>
public class PayCommand : SimpleCommand
{
	private PayProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
			proxy = Facade.RetrieveProxy(PayProxy.NAME) as PayProxy;
		switch (notification.Name)
		{
		case "sGetServerFlag":
			proxy.sGetServerFlag();
			break;
		}
	}
}
