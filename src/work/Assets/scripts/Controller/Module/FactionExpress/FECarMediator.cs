/*
 * Connects FECarWindow to the facade. It listens only for "r_FECarInfo" and passes the body, cast
 * to int, to the root view's SetLeftTimeText. FECarWindow registers it in OnStart before asking
 * for the count, and removes it by name in destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class FECarMediator : Mediator
{

	public new const string NAME = "FECarMediator";

	public FECarMediator (System.Object viewComponent) : base (FECarMediator.NAME, viewComponent)
	{
	
	}

	public FECarWindow GetView ()
	{
		return ViewComponent as FECarWindow;
	}

	public override IList<string> ListNotificationInterests ()
	{
		IList<string> r = new List<string>();
		r.Add("r_FECarInfo");
		return r;
	}

	public override void HandleNotification (INotification notification)
	{
		String name = notification.Name;
		Object body = notification.Body;
		switch (name) {
		case "r_FECarInfo":
			GetView ().carView.SetLeftTimeText ((int)body);
			break;
		}
	}
}
