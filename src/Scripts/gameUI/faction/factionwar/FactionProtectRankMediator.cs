/*
 * Mediator that listens only for "rFactionProtectRank" and hands the notification body to
 * FactionProtectRank.setRankingData. The body must be a List of objects; a body of any other type
 * makes the cast throw. FactionProtectRank registers this mediator on start and removes it by its
 * NAME string on destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
namespace AssemblyCSharp
{
	public class FactionProtectRankMediator : PureMVC.Patterns.Mediator
	{
		public new const string NAME = "FactionProtectRankMediator";
		public FactionProtectRankMediator (System.Object viewComponent):base(FactionProtectRankMediator.NAME, viewComponent)
		{
		}
		
		public FactionProtectRank getView()
		{
			return this.ViewComponent as FactionProtectRank;
		}
		
		public override IList<string> ListNotificationInterests()
		{
			IList<string>  list = new List<string>();
			list.Add("rFactionProtectRank");
			return list;
		}
		
		public override void HandleNotification (INotification notification)
		{
			string name = notification.Name;
			System.Object body = notification.Body;
			
			switch(name)
			{
			case "rFactionProtectRank":
				this.getView().setRankingData( (System.Collections.Generic.List<System.Object>) body);
				break;
			}
		}
	}
}
