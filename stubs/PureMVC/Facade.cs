// Small working replacement of PureMVC (Facade), written for this game's calls.
// The game's own facade subclasses it; the last facade built is Facade.Instance,
// which mediators, proxies and commands reach through their Facade property.
using System;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Facade : IFacade
	{
		private static IFacade instance;
		private readonly Controller controller = new Controller();
		private readonly Model model = new Model();
		private readonly View view = new View();

		protected Facade()
		{
			instance = this;
		}

		public static IFacade Instance
		{
			get { return instance; }
		}

		// The command registered for the name runs first, then the interested mediators.
		public void SendNotification(string notificationName, object body = null, string type = null)
		{
			INotification notification = new Notification(notificationName, body, type);
			controller.ExecuteCommand(notification);
			view.NotifyObservers(notification);
		}

		public void RegisterCommand(string notificationName, Type commandType)
		{
			controller.RegisterCommand(notificationName, commandType);
		}

		public void RegisterProxy(IProxy proxy)
		{
			model.RegisterProxy(proxy);
		}

		public IProxy RetrieveProxy(string proxyName)
		{
			return model.RetrieveProxy(proxyName);
		}

		public IProxy RemoveProxy(string proxyName)
		{
			return model.RemoveProxy(proxyName);
		}

		public void RegisterMediator(IMediator mediator)
		{
			view.RegisterMediator(mediator);
		}

		public IMediator RetrieveMediator(string mediatorName)
		{
			return view.RetrieveMediator(mediatorName);
		}

		public IMediator RemoveMediator(string mediatorName)
		{
			return view.RemoveMediator(mediatorName);
		}
	}
}
