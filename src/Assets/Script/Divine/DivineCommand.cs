/*
 * Routes three notifications to the matching send methods on the DivineProxy that the constructor
 * fetches from the facade.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class DivineCommand:SimpleCommand
	{
		private DivineProxy proxy;
		public DivineCommand()
		{
			proxy = Facade.RetrieveProxy(DivineProxy.NAME) as DivineProxy;
		}
		
		public override void Execute (INotification notification)
		{
			string name = notification.Name;
			var body = notification.Body;
			switch (name)
			{
			case "sDivineInfo":
				proxy.sDivineInfo();
				break;
			case "sDivine":
				// The body must be a boxed bool, or the cast throws; it becomes the request's all
				// flag.
				proxy.sDivine((bool)body);
				break;
			case "sDivineRefresh":
				proxy.sDivineRefresh();
				break;
			}
		}
	}
}
