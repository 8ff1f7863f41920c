/*
 * Mediator that passes rCrystal_FactionList replies to FactionListPopup.setData, the only
 * notification it listens for. The body is cast with as, so a body of any other type reaches
 * setData as null.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;

public class FactionListMediator : Mediator
{
	public new const string NAME = "FactionListMediator";

	public FactionListMediator(object viewComponent):base(NAME, viewComponent)
	{
	}

	public FactionListPopup getView()
	{
		return ViewComponent as FactionListPopup;
	}
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rCrystal_FactionList");
		return list;
	}
	
	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		
		switch (name) {
		case "rCrystal_FactionList":
			getView().setData(body as Proto50100633);
			break;	
		default:
			break;
		}
	}



}
