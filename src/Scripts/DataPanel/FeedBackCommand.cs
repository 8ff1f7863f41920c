/*
 * Routes feedback request notifications to FeedBackProxy, which is fetched from the facade on
 * first use and then cached. Each body is cast to the argument of the matching proxy method, and
 * unknown names are ignored.
 */
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FeedBackCommand : SimpleCommand
{
	FeedBackProxy proxy;

	public override void Execute(INotification notification)
	{
		object b = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(FeedBackProxy.NAME) as FeedBackProxy;
		}
		switch (notification.Name)
		{
		case "sOpenFeedBack":
			proxy.sOpenFeedBack();
			break;
		case "sSubmitFb":
			proxy.sSubmitFb((Hashtable)b);
			break;
		case "sOpenReply":
			proxy.sOpenReply();
			break;
		case "sReadReply":
			// The body must be a boxed long; a boxed int would throw on this unboxing cast.
			proxy.sReadReply((long)b);
			break;
		case "sAssess":
			proxy.sAssess((Hashtable)b);
			break;
		}
	}
}
