/*
 * Maps four notification names to bodiless requests, by message id, through ChangeLifeProxy.send;
 * quick buy needs a boxed int item id as body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 渡劫与修为兑换的请求
/// </summary>
public class ChangeLifeCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		ChangeLifeProxy proxy = Facade.RetrieveProxy(ChangeLifeProxy.NAME) as ChangeLifeProxy;
		switch (notification.Name)
		{
			case "sEnterChangeLife":
				proxy.send(11402701);
				break;
			case "sDoChangeLife":
				proxy.send(11402702);
				break;
			case "sDoExchange":
				proxy.send(11402703);
				break;
			case "sEnterExchange":
				proxy.send(11402704);
				break;
			case "sQuickBuy":
				// A body that is not an int makes this cast throw.
				proxy.sQuickBuy((int)notification.Body);
				break;
		}
	}
}
