/*
 * Routes the four faction protect notifications to FactionProtectProxy, which is looked up once
 * and cached.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class FactionProtectCommand : SimpleCommand
{
	private FactionProtectProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(FactionProtectProxy.NAME) as FactionProtectProxy;
		}
		switch (notification.Name)
		{
		case "sFactionProtectWinInfo":
			proxy.sFactionProtectWinInfo();
			break;
		case "sOpenFactionProtect":
			// The body must be the difficulty mode as an int.
			proxy.sOpenFactionProtect((int)notification.Body);
			break;
		case "sEnterFactionProtect":
			proxy.sEnterFactionProtect();
			break;
		case "sFactionProtectRank":
			proxy.sFactionProtectRank();
			break;
		}
	}
}
