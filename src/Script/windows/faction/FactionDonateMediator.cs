/*
 * Routes faction donation notifications to the donation window. It subscribes to "rFactionDonate"
 * and "rDonateLeft". For each, it calls refresh or rDonateLeft on the view from getView, which
 * casts the wrapped component to FactionDonateWindow; other names fall through with no action.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
		public class FactionDonateMediaor:PureMVC.Patterns.Mediator
		{
				public new const string NAME = "FactionDonateMediaor";

				public FactionDonateMediaor (object viewComponent)
						: base(NAME, viewComponent)
				{
				}

				public FactionDonateWindow getView ()
				{
						return ViewComponent as FactionDonateWindow; 
				}

				public override System.Collections.Generic.IList<string> ListNotificationInterests ()
				{
						var mList = new System.Collections.Generic.List<string> ();
						mList.Add ("rFactionDonate");
						mList.Add ("rDonateLeft");
						return mList;
				}

				public override void HandleNotification (PureMVC.Interfaces.INotification notification)
				{
						var mName = notification.Name;
						var mBody = notification.Body;
						switch (mName) { 
						case "rFactionDonate":
								getView ().refresh (); 
								break; 
						case "rDonateLeft":
								getView ().rDonateLeft ();
								break;
						default: 
								break;
						}
				}
		}
}
