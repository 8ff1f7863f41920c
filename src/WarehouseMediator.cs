/*
 * Redraws the warehouse window each time rWarehouseInfo is posted.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 仓库窗口的中介:仓库物品变了就刷新窗口
/// </summary>
public class WarehouseMediator : Mediator
{
	public const string NAME = "WarehouseMediator";

	public WarehouseMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public WarehouseWindow view
	{
		get { return ViewComponent as WarehouseWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rWarehouseInfo" };
	}

	public override void HandleNotification(INotification notification)
	{
		// Only one interest is registered, so the name is not checked; the body is ignored because
		// refresh rereads WarehouseUtil.
		view.refresh();
	}
}
