/*
 * Turns each "S_" wing notification into the matching WingProxy request. The proxy is fetched in
 * the constructor, so WingProxy must be registered before this command is built.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class WingCommand : SimpleCommand
{
	private WingProxy proxy;

	public WingCommand ()
	{
		proxy = Facade.RetrieveProxy (WingProxy.NAME) as WingProxy;
	}

	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "S_GetWingInfo":
			proxy.sGetWingInfo ();
			break;
		case "S_LvlUpWing":
			proxy.sLvlUpWing (body);
			break;
		case "S_ChangeWing":
			// The body must be a boxed int wing id, or the cast throws.
			proxy.sChangeWing ((int)body);
			break;
		}
	}
}
