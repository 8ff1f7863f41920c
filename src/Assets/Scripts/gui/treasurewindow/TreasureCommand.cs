/*
 * Fetches TreasureProxy once and caches it, then maps each request name to a proxy call. The four
 * draw names become draw type 1, 2 or 3 plus the free flag, and other names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TreasureCommand : SimpleCommand
{
	TreasureProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
		}
		switch (notification.Name)
		{
		case "sTreasurePanelInfo":
			proxy.sTreasurePanelInfo();
			break;
		case "sTreasureRecord":
			proxy.sTreasureRecord();
			break;
		case "sDrawOnce":
			proxy.sDrawTreasure(1, false);
			break;
		case "sFreeDraw":
			proxy.sDrawTreasure(1, true);
			break;
		case "sDrawTenTimes":
			proxy.sDrawTreasure(2, false);
			break;
		case "sDrawFiftyTimes":
			proxy.sDrawTreasure(3, false);
			break;
		}
	}
}
