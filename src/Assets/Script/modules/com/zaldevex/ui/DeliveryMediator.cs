/*
 * Passes the server's remaining-run count from "r_OpenCarChooseWin" to the DeliveryCarWindow that
 * this mediator wraps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DeliveryMediator : Mediator
{
	public const string NAME = "DeliveryMediator";
	public DeliveryMediator(System.Object viewComponent):base(NAME, viewComponent)
	{
		
	}
	
	public DeliveryCarWindow view
	{
		get
		{
			// Null if the view component is not a DeliveryCarWindow.
			return ViewComponent as DeliveryCarWindow;
		}
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> t = new List<string>();
		t.Add("r_OpenCarChooseWin");
		return t;
	}
	
	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object o = notification.Body;
		
		switch(name)
		{
			case "r_OpenCarChooseWin":
				// The body must be a boxed int, as sent by DeliveryProxy.rOpenCarChoose.
				view.SetLeftTimes((int)o);
				break;
		}
	}
	
}
