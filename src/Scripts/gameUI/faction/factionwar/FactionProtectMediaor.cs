/*
 * Mediator that forwards the "rFactionProtectWinInfo" notification to FactionProtectWindow.rInfo.
 * The body must be a Hashtable or the cast throws. getView returns null when the view component is
 * not a FactionProtectWindow, and the forwarding call then fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class FactionProtectMediaor : PureMVC.Patterns.Mediator
	{
		public new const string NAME = "FactionProtectMediaor";
		public FactionProtectMediaor (System.Object viewComponent):base(FactionProtectMediaor.NAME, viewComponent)
		{
		}
		
		public FactionProtectWindow getView()
		{
			return this.ViewComponent as FactionProtectWindow;
		}
		
		public override IList<string> ListNotificationInterests()
		{
			IList<string>  list = new List<string>();
			list.Add("rFactionProtectWinInfo");
			return list;
		}

		public override void HandleNotification (INotification notification)
		{
			string name = notification.Name;
			System.Object body = notification.Body;
			
			switch(name)
			{
			case "rFactionProtectWinInfo":
				this.getView().rInfo((Hashtable)body);
				break;
			}
		}
	}
}
