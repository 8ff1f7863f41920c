/*
 * Routes four PureMVC notifications to the chapter window it wraps: level data, the chapter number
 * to open, chest award info, and a scene change that tears the window down.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FuBenZhanyaoMediator:Mediator
	{
		public new const string NAME = "FuBenZhanyaoMediator";
		
		public FuBenZhanyaoMediator(Component viewComponent =null):base(NAME, viewComponent)
		{
		}
		
		public FuBenZhanyaoWindow view
		{
			get {
				return this.ViewComponent as FuBenZhanyaoWindow;
			}
		}
		
		public override IList<string> ListNotificationInterests()
		{
			List<string> list = new List<string>();
			list.Add("rFubenZhanyao");
			list.Add("rFubenChapter");
			list.Add("rZhayaoAwardInfo");
			list.Add("rSceneChanged");
			
			return list;
		}
		
		/// <summary>
		/// Bodies are cast with `as`, so a body of another type reaches the window as null. The
		/// chapter body is converted to an int before it is passed on.
		/// </summary>
		public override void HandleNotification (INotification notification)
		{
			string name = notification.Name;
			object data = notification.Body;
			
			switch(name)
			{
			case "rFubenZhanyao":

				view.setData(data as Proto50400909);

				break;
				
			case "rFubenChapter":

				view.showChapter(Convert.ToInt32(data));
				break;

			case "rZhayaoAwardInfo":

				view.awardInfo(data as Proto50400933);
				break;
			
			case "rSceneChanged":
				
				view.destroy();
				break;
			}
		}
	}
}
