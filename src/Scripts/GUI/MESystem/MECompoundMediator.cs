/*
 * Passes the int body of putInMountEquip to the wrapped compound window's putIn, and the int body
 * of rEquipCompound to compoundFinish. Both bodies must be boxed ints, or the unboxing cast
 * throws.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 坐骑装备合成窗口的中介:点列表放入的装备、合成结果交给窗口
/// </summary>
public class MECompoundMediator : Mediator
{
	public const string NAME = "MECompoundMediator";

	public MECompoundMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public MECompoundWindow view
	{
		get { return ViewComponent as MECompoundWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "putInMountEquip", "rEquipCompound" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "putInMountEquip":
				view.putIn((int)notification.Body);
				break;
			case "rEquipCompound":
				view.compoundFinish((int)notification.Body);
				break;
		}
	}
}
