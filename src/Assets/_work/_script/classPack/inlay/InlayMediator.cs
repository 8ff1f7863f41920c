/*
 * Sends the equipment picked in the list to InlayWindow.SetEquipData, and inlay results to
 * rInlayEquip. PlayerEquipPanel.isCanInlay finds this mediator by NAME to query the window, so
 * that check works only while the mediator is registered.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 镶嵌窗口的中介:选中的装备、镶嵌结果交给窗口
/// </summary>
public class InlayMediator : Mediator
{
	public const string NAME = "InlayMediator";

	public InlayMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public InlayWindow view
	{
		get { return ViewComponent as InlayWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "TransEquipInfo", "rInlayEquip" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "TransEquipInfo":
				view.SetEquipData(notification.Body as EquipVO);
				break;
			case "rInlayEquip":
				view.rInlayEquip(notification.Body);
				break;
		}
	}
}
