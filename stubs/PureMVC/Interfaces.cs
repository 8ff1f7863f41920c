// Small working replacement of PureMVC (PureMVC.Interfaces), written for this game's calls.
using System;
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	public interface INotification
	{
		string Name { get; }
		object Body { get; }
		string Type { get; }
	}

	public interface ICommand
	{
		void Execute(INotification notification);
	}

	public interface IMediator
	{
		string MediatorName { get; }
		object ViewComponent { get; }
		IList<string> ListNotificationInterests();
		void HandleNotification(INotification notification);
		void OnRegister();
		void OnRemove();
	}

	public interface IProxy
	{
		string ProxyName { get; }
		void OnRegister();
		void OnRemove();
	}

	public interface IFacade
	{
		void SendNotification(string notificationName, object body = null, string type = null);
		void RegisterCommand(string notificationName, Type commandType);
		void RegisterProxy(IProxy proxy);
		IProxy RetrieveProxy(string proxyName);
		IProxy RemoveProxy(string proxyName);
		/// <summary>
		/// This facade has no HasProxy or HasMediator, which PureMVC's IFacade has.
		/// </summary>
		void RegisterMediator(IMediator mediator);
		IMediator RetrieveMediator(string mediatorName);
		IMediator RemoveMediator(string mediatorName);
	}
}
