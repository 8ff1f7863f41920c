/*
 * Mediator that passes each rPeakTeamInfo notification body, taken as Proto50101510, to
 * PeakVsTeamInfoWindow.setData. The window registers it in OnStart and removes it in destroy by
 * the NAME string.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class PeakVsTeamInfoMediator : Mediator
{
	 public new const string NAME = "PeakVsTeamInfoMediator";		

    public PeakVsTeamInfoMediator(object viewComponent):base(NAME, viewComponent){
	}

	public PeakVsTeamInfoWindow view{
		get{ return (ViewComponent as PeakVsTeamInfoWindow);}
	}

	public override IList<string>	ListNotificationInterests(){
		List<string> lst = new List<string> ();
		
		lst.Add ("rPeakTeamInfo");
		return lst;
	}
	
	public override void HandleNotification (INotification notification)
	{
		string key = notification.Name;
		object body = notification.Body;
		switch(key){
		case "rPeakTeamInfo":
			                        // A body of any other type becomes null here.
			                        Proto50101510 data = body as Proto50101510;
							view.setData(data);
			                        break;
		}
	}
}
