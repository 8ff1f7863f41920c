/*
 * Hands the item detail window the cell type and item stored in ItemDetailUtil as soon as the
 * mediator registers, so openDetail must have set them first.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 物品详情窗口的中介:注册时把ItemDetailUtil记下的格子类型和物品交给窗口;背包关闭时(sOpenPackItemTips -1)关掉详情
/// </summary>
public class ItemDetailMediator : Mediator
{
	public const string NAME = "ItemDetailMediator";

	public ItemDetailMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public ItemDetailWindow view
	{
		get { return ViewComponent as ItemDetailWindow; }
	}

	public override void OnRegister()
	{
		view.setData(ItemDetailUtil.type, ItemDetailUtil.vo);
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "sOpenPackItemTips" };
	}

	public override void HandleNotification(INotification notification)
	{
		// The body is unboxed as an int, so this notification must carry an int.
		if (notification.Name == "sOpenPackItemTips" && (int)notification.Body == -1 && view.isShow)
			view.destroy();
	}
}
