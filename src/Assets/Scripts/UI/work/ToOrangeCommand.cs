/*
 * Passes the body of an "s_ToOrange" notification to ToOrangeProxy.sToOrange; other names are
 * ignored.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ToOrangeCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		ToOrangeProxy proxy = Facade.RetrieveProxy(ToOrangeProxy.NAME) as ToOrangeProxy;
		if (notification.Name == "s_ToOrange")
			proxy.sToOrange(notification.Body);
	}
}
