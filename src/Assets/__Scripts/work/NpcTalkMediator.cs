/*
 * Passes the NPC task list to NpcTalkPopup, and answers a task-delivery result with
 * NpcTalkPopup.FlyGift(true).
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// NPC对话框的协议关系:NPC的任务列表、交任务的结果
/// </summary>
public class NpcTalkMediator : Mediator
{
	/// <summary>
	/// The caller chooses the mediator name, so it must remove the mediator with that same string.
	/// </summary>
	public NpcTalkMediator(string mediatorName, NpcTalkPopup view) : base(mediatorName, view)
	{
	}

	public NpcTalkPopup view
	{
		get { return ViewComponent as NpcTalkPopup; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rNpcTaskList", "rDeliverTask" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rNpcTaskList":
				view.setTaskList(notification.Body as List<TaskVO>);
				break;
			case "rDeliverTask":
				NpcTalkPopup.FlyGift(true);
				break;
		}
	}
}
