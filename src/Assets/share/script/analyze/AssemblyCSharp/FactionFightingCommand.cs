/*
 * Routes six faction-fight notifications to FactionFightingProxy. The proxy is fetched on the
 * first Execute and cached on this command. Only the player-list request reads the body, which
 * must be a boxed int.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class FactionFightingCommand : SimpleCommand
	{
		private FactionFightingProxy proxy;

		public override void Execute(INotification notification)
		{
			if (proxy == null)
			{
				proxy = Facade.RetrieveProxy(FactionFightingProxy.NAME) as FactionFightingProxy;
			}
			switch (notification.Name)
			{
			case "sOpenFactionFightingWindow":
				proxy.sOpenFactionFightingWindow();
				break;
			case "sCloseFactionFightingWindow":
				proxy.sCloseFactionFightingWindow();
				break;
			case "sRegisterFactionFighting":
				proxy.sRegisterFactionFighting();
				break;
			case "sGetFactionFightingPlayerList":
				proxy.sGetFactionFightingPlayerList((int)notification.Body);
				break;
			case "sGetFactionFightingAward":
				proxy.sGetFactionFightingAward();
				break;
			case "sGetFactionFightingState":
				proxy.sGetFactionFightingState();
				break;
			}
		}
	}
}
