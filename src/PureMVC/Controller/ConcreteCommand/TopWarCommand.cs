/*
 * Forwards top-war notifications to TopWarProxy, which is fetched once and cached; the rank
 * request needs a boxed int body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 巅峰战场:进入、基本信息、排名、退出
/// </summary>
public class TopWarCommand : SimpleCommand
{
	TopWarProxy proxy;

	public override void Execute(INotification notification)
	{
		if (proxy == null)
			proxy = Facade.RetrieveProxy(TopWarProxy.NAME) as TopWarProxy;
		switch (notification.Name)
		{
			case "sEnterTopWar":
				proxy.sEnterTopWar();
				break;
			case "sGetTopWarInfo":
				proxy.sGetTopWarInfo();
				break;
			case "sGetTopWarRank":
				proxy.sGetTopWarRank((int)notification.Body);
				break;
			case "sExitTopWar":
				proxy.sExitTopWar();
				break;
		}
	}
}
