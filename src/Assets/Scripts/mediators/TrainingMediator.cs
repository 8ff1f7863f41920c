/*
 * Connects the four reply notifications from TrainingProxy to the TrainingWindow: each body is
 * cast to its reply message type and handed to the matching view method.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;


public class TrainingMediator : Mediator
{
	public new const string NAME = "TrainingMediator";
	public TrainingMediator(object viewComponent) : base(TrainingMediator.NAME, viewComponent)
	{
	}

	public TrainingWindow view
	{
		// The property returns null when the view component is not a TrainingWindow.
		get { return ViewComponent as TrainingWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		// Only names listed here reach HandleNotification, so a new reply must be added both here
		// and to the switch.
		List<string> list = new List<string>();
		list.Add("rYungong");
		list.Add("rShougong");
		list.Add("rTrainingInfo");
		list.Add("rXianqiExchange");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object obj = notification.Body;
		switch (name)
		{
		case "rYungong":
			{
				view.yungong(obj as Proto.Proto51402201);
				break;
			}
		case "rShougong":
			{
				view.shougong(obj as Proto.Proto51402203);
				break;
			}
		case "rXianqiExchange":
			{
				view.rXianqiExchange(obj as Proto.Proto51402204);
				break;
			}
		case "rTrainingInfo":
			{
				view.setData(obj as Proto.Proto51402205);
				break;
			}
		}
	}
}
