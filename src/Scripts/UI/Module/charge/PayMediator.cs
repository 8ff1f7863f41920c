using System;
using System.Collections.Generic;

/// <summary>
/// Routes facade notifications to PayWindow: VIP info, the server flag reply that starts payment,
/// and gold updates. The two charge notifications are subscribed but fall through the switch.
/// </summary>
public class PayMediator : PureMVC.Patterns.Mediator
{
	/// <summary>
	/// PayWindow.destroy removes the mediator by this exact string.
	/// </summary>
	public new const string NAME = "PayMediator";
	
	public PayMediator(System.Object viewComponent):base(NAME, viewComponent)
	{
	}
	
	public PayWindow GetView()
	{
		return ViewComponent as PayWindow;
	}
	
	public override IList<string> ListNotificationInterests ()
	{
		var list = new List<string>();
		list.Add ("L_RefleshChargeStatus");
		list.Add ("L_RefleshChargeUIStyle");
		list.Add ("rVipInfo");
		list.Add ("rGetServerFlag");
		list.Add ("updateGold");
		return list;
	}

	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
	{
		string head = notification.Name;
		System.Object body = notification.Body;
		switch (head) {
		case "rVipInfo":
			GetView().setVipInfo();
			break;
		
		case "rGetServerFlag":
			GetView ().Pay ((string)body);
			break;
		
		case "updateGold":
			GetView().updateGold();
			break;
		}
	}
}
