// Small working replacement of PureMVC (Notification, Notifier), written for this game's calls.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Notification : INotification
	{
		public Notification(string name, object body = null, string type = null)
		{
			Name = name;
			Body = body;
			Type = type;
		}

		public string Name { get; private set; }
		/// <summary>
		/// Read-only here; PureMVC's Notification lets Body be set.
		/// </summary>
		public object Body { get; private set; }
		public string Type { get; private set; }
	}

	// Base of Mediator, Proxy and SimpleCommand: reaches the running facade.
	public class Notifier
	{
		protected IFacade Facade
		{
			get { return PureMVC.Patterns.Facade.Instance; }
		}

		public void SendNotification(string notificationName, object body = null, string type = null)
		{
			Facade.SendNotification(notificationName, body, type);
		}
	}
}
