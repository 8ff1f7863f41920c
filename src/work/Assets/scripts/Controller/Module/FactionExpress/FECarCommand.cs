/*
 * Routes car-related "s_" notifications to FECarProxy, fetching the proxy from the facade on first
 * use and caching it. The body is cast to int only for "s_FEChooseCar". "s_FECarPosition" first
 * sets FactionExpressUtil state, so that the position reply moves the player to their own
 * faction's car.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class FECarCommand : SimpleCommand
{
	private FECarProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FECarProxy.NAME) as FECarProxy;
		}

		switch (notification.Name) {
		case "s_FEChooseCar":
			proxy.SChooseCar ((int)notification.Body);
			break;
		case "s_FECarInfo":
			proxy.SCarLeftTimeInfo ();
			break;
		case "s_FECarPositionInfo":
			proxy.sFactionExpressCarInfo ();
			break;
		case "s_FECarPosition":
			FactionExpressUtil.ClickRankRoad = true;
			FactionExpressUtil.factionName = PlayerData.getInstance ().data.factionVo.name;
			proxy.sFactionExpressCarInfo ();
			break;
		case "s_FactionExpressEnter":
			proxy.SFactionExpressEnter ();
			break;
		}
	}
}
