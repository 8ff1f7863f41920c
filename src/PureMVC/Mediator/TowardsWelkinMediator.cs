/*
 * Mediator for a TowardsWelkinWindow view that listens only for "r_GetVotePanelInfo" and then
 * tells the window to refresh through SetData. The notification body is read into a local but is
 * not passed on, so SetData gets nothing from the notification.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;
using Proto;
public class TowardsWelkinMediator  : Mediator
{
	public new const string NAME = "TowardsWelkinMediator";
	public TowardsWelkinMediator (object viewCompontent ):base(NAME,viewCompontent)
	{
	}

	public TowardsWelkinWindow getView()
	{
		return ViewComponent as TowardsWelkinWindow;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		IList<string>list=new List<string>();
		list.Add("r_GetVotePanelInfo");
		return list;
	}
	
	public override void  HandleNotification( INotification notification )
	{
		string type=notification.Name;
		var result=notification.Body;
		switch(type)
		{
			case "r_GetVotePanelInfo":
				getView().SetData();
				break;
		}
	}


}
