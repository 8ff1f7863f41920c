/*
 * Routes the "sQuenchingItem" notification to QuenchingProxy.sQuenchingItem; the proxy is looked
 * up when the command is built, so it must be registered before then.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class QuenchingCommand:SimpleCommand
{	
	private QuenchingProxy proxy;
	public QuenchingCommand ()
	{
		proxy=Facade.RetrieveProxy(QuenchingProxy.NAME) as QuenchingProxy;
	}
	
	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		string name = notification.Name;
		switch (name) {
		case "sQuenchingItem":
			proxy.sQuenchingItem(body);
			break;
		}
	}
}
