// Small working replacement of PureMVC (Controller, Model, View), written for this game's calls.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
	// Notification name -> command type; a new command runs for each notification.
	public class Controller
	{
		private readonly Dictionary<string, Type> commands = new Dictionary<string, Type>();

		public void RegisterCommand(string notificationName, Type commandType)
		{
			commands[notificationName] = commandType;
		}

		public void ExecuteCommand(INotification notification)
		{
			Type commandType;
			if (commands.TryGetValue(notification.Name, out commandType))
				((ICommand)Activator.CreateInstance(commandType)).Execute(notification);
		}
	}

	public class Model
	{
		private readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();

		public void RegisterProxy(IProxy proxy)
		{
			proxies[proxy.ProxyName] = proxy;
			proxy.OnRegister();
		}

		public IProxy RetrieveProxy(string proxyName)
		{
			IProxy proxy;
			return proxies.TryGetValue(proxyName, out proxy) ? proxy : null;
		}

		public IProxy RemoveProxy(string proxyName)
		{
			IProxy proxy = RetrieveProxy(proxyName);
			if (proxy != null)
			{
				proxies.Remove(proxyName);
				proxy.OnRemove();
			}
			return proxy;
		}
	}

	// Mediators by name, and for each notification name the mediators interested in it.
	public class View
	{
		private readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
		private readonly Dictionary<string, List<IMediator>> interested = new Dictionary<string, List<IMediator>>();

		// A mediator registered again under a name in use replaces the old one.
		public void RegisterMediator(IMediator mediator)
		{
			RemoveMediator(mediator.MediatorName);
			mediators[mediator.MediatorName] = mediator;
			foreach (string name in mediator.ListNotificationInterests())
			{
				List<IMediator> list;
				if (!interested.TryGetValue(name, out list))
					interested[name] = list = new List<IMediator>();
				if (!list.Contains(mediator))
					list.Add(mediator);
			}
			mediator.OnRegister();
		}

		public IMediator RetrieveMediator(string mediatorName)
		{
			IMediator mediator;
			return mediators.TryGetValue(mediatorName, out mediator) ? mediator : null;
		}

		public IMediator RemoveMediator(string mediatorName)
		{
			IMediator mediator = RetrieveMediator(mediatorName);
			if (mediator == null)
				return null;
			mediators.Remove(mediatorName);
			foreach (List<IMediator> list in interested.Values)
				list.Remove(mediator);
			mediator.OnRemove();
			return mediator;
		}

		// Goes over a copy, so handlers may register or remove mediators meanwhile.
		public void NotifyObservers(INotification notification)
		{
			List<IMediator> list;
			if (!interested.TryGetValue(notification.Name, out list))
				return;
			foreach (IMediator mediator in list.ToArray())
				mediator.HandleNotification(notification);
		}
	}
}
