/*
 * Mediator that passes each rPeakCombatResult notification body, taken as Proto50101519, to
 * PeakVsStateWindow.setData. The window registers it in OnStart and removes it in destroy by the
 * NAME string.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class PeakVsStateMediator : Mediator
{
	 public new const string NAME = "PeakVsStateMediator";		

    public PeakVsStateMediator(object viewComponent):base(NAME, viewComponent){
	}

	public PeakVsStateWindow view{
		get{ return (ViewComponent as PeakVsStateWindow);}
	}

	public override IList<string>	ListNotificationInterests(){
		List<string> lst = new List<string> ();
		
		lst.Add ("rPeakCombatResult");
		return lst;
	}
	
	public override void HandleNotification (INotification notification)
	{
		string key = notification.Name;
		object body = notification.Body;
		switch(key){
		case "rPeakCombatResult":
			                        // A body of any other type becomes null here.
			                        Proto50101519 data = body as Proto50101519;
							view.setData(data);
			                        break;
		}
	}
}
