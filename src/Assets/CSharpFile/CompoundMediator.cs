/*
 * Forwards three notifications to the CompoundWindow it wraps. These are the compound info reply
 * cast to Proto51401601, the result body from CompoundProxy, and the data of a cell selected in
 * CompoundItemCell.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 合成窗口的中介:合成列表、合成结果、选中的合成项交给窗口
/// </summary>
public class CompoundMediator : Mediator
{
	public const string NAME = "CompoundMediator";

	public CompoundMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public CompoundWindow view
	{
		// Gives null if the view component is not a CompoundWindow.
		get { return ViewComponent as CompoundWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGetCompoundInfo", "rCompoundItem", "selectCompoundItem" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rGetCompoundInfo":
				view.rGetCompoundInfo(notification.Body as Proto51401601);
				break;
			case "rCompoundItem":
				view.rCompoundItem(notification.Body);
				break;
			case "selectCompoundItem":
				view.UpdateItems(notification.Body);
				break;
		}
	}
}
