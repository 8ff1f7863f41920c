/*
 * A test mediator that registers interest in one notification, "changeText", and exposes its view
 * component as a TestWindow. The notification reaches HandleNotification, but no branch of the
 * switch acts on it. TestWindow registers this mediator in OnStart and removes it by NAME in
 * destroy.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using PureMVC.Interfaces;
using AssemblyCSharp;
using Proto;

namespace  AssemblyCSharp
{

	public class TestMediator :PureMVC.Patterns.Mediator
	{
		public new const string NAME = "TestMediator";	
		public TestMediator (System.Object viewComponent) : base(NAME, viewComponent)
		{
			
		}
		
		public TestWindow getView ()
		{
			// Returns null if the view component is not a TestWindow.
			return ViewComponent as TestWindow;
		}

		public override IList<String> ListNotificationInterests ()
		{
			List<string> lists = new List<String> ();
			lists.Add ("changeText");
			
			return lists;
		}
		public override void HandleNotification (INotification notification)
		{
			string name = notification.Name;
			
			switch (name) {
			case "changeText":
				break;
			default:
				break;
			}
		}
		
		
	}


}
