/*
 * Routes the two activity request notifications to ActivityProxy. It looks the proxy up from the
 * facade on first use and unboxes the click body as an int activity id.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ActivityCommand : SimpleCommand
{
	ActivityProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
		}
		switch (notification.Name)
		{
		case "sGetActivityListInfo":
			proxy.sGetActivityListInfo();
			break;
		case "sClickActivity":
			proxy.sClickActivity((int)b);
			break;
		}
	}
}
