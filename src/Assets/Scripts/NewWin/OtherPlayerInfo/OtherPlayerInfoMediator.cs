/*
 * Routes the two reply notifications that OtherPlayerInforProxy posts to the OtherPlayerInfoWinodw
 * it wraps. It only hears them while registered, and the window registers it in show.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using UnityEngine;
public class OtherPlayerInfoMediator : Mediator
{
	public new const string NAME = "OtherPetMountMediator";
	/// <summary>
	/// The window's destroy removes the mediator by this same string, so the two must stay in step.
	/// </summary>
	public OtherPlayerInfoMediator(object viewComponent) : base("OtherPetMountMediator", viewComponent)
	{
	}
	public OtherPlayerInfoWinodw getView()
	{
		return base.ViewComponent as OtherPlayerInfoWinodw;
	}
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"rOtherPetMountInfo",
			"rGetOtherInfo"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		if (name != null)
		{
			// Bodies are cast with as, so a body of another type reaches the view as null, and any
			// other name returns unhandled.
			if (!(name == "rOtherPetMountInfo"))
			{
				if (!(name == "rGetOtherInfo"))
				{
					return;
				}
				this.getView().setPlayerData((body as Proto50100156));
			}
			else
			{
				this.getView().setPetMountData((body as Proto50100031));
			}
		}
	}
}
