/*
 * Forwards "s_FERankInfo" with its int body to FERankProxy, fetched from the facade on first use
 * and cached.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class FERankCommand:SimpleCommand
{
	private FERankProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FERankProxy.NAME) as FERankProxy;
		}
		if (notification.Name == "s_FERankInfo") {
			proxy.sFERankInfo ((int)notification.Body);
		}

	}
}
