/*
 * PureMVC mediator that passes three notifications to a RecruitAvatarWindow: the avatar list, a
 * confirm click and a first-choice click. view uses an "as" cast, so it is null when the view
 * component is another type.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;
using AssemblyCSharp;

public class RecruitAvatarMediator : Mediator{
	public const string NAME = "RecruitAvatarMediator";

	public RecruitAvatarMediator (string mediatorName = null, Component viewComponent = null):base(mediatorName, viewComponent)
	{
	}

	public RecruitAvatarWindow view 
	{
		get {
			return ViewComponent as RecruitAvatarWindow;
		}
	}

	public override IList<string> ListNotificationInterests()
	{
		var interests = new List<string> ();
		interests.Add ("rFubenAvatarList");
		interests.Add ("rFubenAvatarConfirmClick");
		interests.Add ("rFubenAvatarFirstClick");

		return interests;
	}
	
	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		// Each notification name calls one window method, and names not listed in
		// ListNotificationInterests are ignored.
		switch(name)
		{
		case "rFubenAvatarList":
			view.onAvatarList (body as List<Proto.ProtoRpmRoleInfo>);
			break;
		case "rFubenAvatarConfirmClick":
			view.onAvatarClick();
			break;
		case "rFubenAvatarFirstClick":
			view.onChooseFirst();
			break;
		}
	}

}
