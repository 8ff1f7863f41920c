/*
 * Mediator that routes rFactionList bodies to FactionListWindow.setData and rJoinInFaction to its
 * unapply. The rFactionList body is cast directly to Hashtable, so a body of any other type throws
 * InvalidCastException, while a null body passes through.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class FactionListMediaor : Mediator
	{
		public new const string NAME = "FactionListMediaor";

		public FactionListMediaor(object viewComponent):base(NAME, viewComponent)
		{
		}

		public FactionListWindow getView()
		{
			return ViewComponent as FactionListWindow;
		}

		public override IList<string> ListNotificationInterests ()
		{
			List<string> list = new List<string> ();
			list.Add ("rFactionList");
			list.Add ("rJoinInFaction");
			return list;
		}

		public override void HandleNotification (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;

			switch (name) {
			case "rFactionList":
				getView().setData((Hashtable)body);
				break;
			case "rJoinInFaction":
				getView().unapply();
				break;
			default:
				break;
			}
		}
	}
}
