/*
 * Connects FECarInfoWindow to the facade. It listens only for "r_FERankInfo" and passes the body,
 * cast to a Hashtable, to the window's setData. The window registers it in OnStart and removes it
 * by name in destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

internal class FECarInfoMediator : Mediator
{
	public new const string NAME = "FECarInfoMediator";

	public FECarInfoMediator(System.Object viewComponent)
		: base(FECarInfoMediator.NAME, viewComponent)
	{

	}
	public FECarInfoWindow GetView()
	{
		return ViewComponent as FECarInfoWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		IList<string> r = new List<string>();
		r.Add("r_FERankInfo");
		return r;
	}
	public override void HandleNotification( INotification notification)
	{
		String name = notification.Name;
		Object body = notification.Body;
		switch (name) {
		case "r_FERankInfo":
			GetView ().setData(body as Hashtable);
			break;
		}
	}
}
