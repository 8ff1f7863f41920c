/*
 * Turns arena notifications into AreaProxy requests. Requests with no payload go straight through
 * send with their message id, and the fight request needs the target role id as a boxed long body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 竞技场的请求
/// </summary>
public class AreaCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		AreaProxy proxy = Facade.RetrieveProxy(AreaProxy.NAME) as AreaProxy;
		switch (notification.Name)
		{
			case "sGetAreaInfo":
				proxy.sGetAreaInfo();
				break;
			case "sAreaReward":
				proxy.send(10101002);
				break;
			case "sGetAreaTime":
				proxy.send(10101003);
				break;
			case "sGetAreaCoolTime":
				proxy.send(10101004);
				break;
			case "sAreaFight":
				// A body of any type other than a boxed long throws on unboxing.
				proxy.sAreaFight((long)notification.Body);
				break;
			case "sCloseArea":
				proxy.send(10101006);
				break;
		}
	}
}
