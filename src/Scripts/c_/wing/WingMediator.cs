/*
 * Registers WingWindow with the facade and forwards the wing server replies to it. Each "R_"
 * notification calls the matching refresh method on the window, which must be a WingWindow for
 * view to be non-null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class WingMediator : Mediator
{
	public const string NAME = "ActivityMediator";

	public WingMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public WingWindow view {
		get {
			return ViewComponent as WingWindow;
		}
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> interests = new List<string> ();
		interests.Add ("R_GetWingInfo");
		interests.Add ("R_LvlUpWing");
		interests.Add ("R_ChangeWing");
		interests.Add ("UpdateWing");
		return interests;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "R_GetWingInfo":
			view.SetData ();
			break;
		case "R_LvlUpWing":
			// The body is the WingInfo that WingProxy built from the level-up reply.
			view.rLvlUpWing ((WingInfo)body);
			break;
		case "R_ChangeWing":
			view.rChangeWing ();
			break;
		}
	}
}
