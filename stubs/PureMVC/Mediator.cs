// Small working replacement of PureMVC (Mediator), written for this game's calls.
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Mediator : Notifier, IMediator
	{
		/// <summary>
		/// A null name stays null; PureMVC uses "Mediator" instead.
		/// </summary>
		public Mediator(string mediatorName, object viewComponent = null)
		{
			MediatorName = mediatorName;
			ViewComponent = viewComponent;
		}

		public string MediatorName { get; private set; }
		public object ViewComponent { get; private set; }

		public virtual IList<string> ListNotificationInterests()
		{
			return new List<string>();
		}

		public virtual void HandleNotification(INotification notification)
		{
		}

		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}
}
