/*
 * Routes the two resource reward notifications to the matching ResourceRewardProxy request; other
 * names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
namespace AssemblyCSharp
{
public class ResourceRewardCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		// Fetched on each call; null if the proxy is not registered.
		ResourceRewardProxy proxy = Facade.RetrieveProxy(ResourceRewardProxy.NAME) as ResourceRewardProxy;
		switch (notification.Name)
		{
			case "sResourceRewardState":
				proxy.sResourceRewardState();
				break;
			case "sResourceRewardGet":
				proxy.sResourceRewardGet();
				break;
		}
	}
}
}
