/*
 * PureMVC mediator for FERankWindow. It lists no notification interests, so the facade routes
 * nothing to HandleNotification, which reads the name and body without acting on them. GetView
 * returns null when the view component is not an FERankWindow.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
public class FERankMediator : PureMVC.Patterns.Mediator
{
	public new const string NAME = "FERankMediator";
	public FERankMediator (object viewComponent):base(FERankMediator.NAME,viewComponent)
	{
	}
	public FERankWindow GetView()
	{
		return this.ViewComponent as FERankWindow;
	}
	public override IList<string> ListNotificationInterests()
	{
		IList<string>  list = new List<string>();
		return list;
	}
	public override void HandleNotification( INotification notification)
	{
		string noteName = notification.Name;
		object noteBody = notification.Body;
		
	}
}
