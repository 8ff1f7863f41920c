/*
 * The three jewel notifications all pass their body unchanged to InlayProxy.sInlayEquip, and the
 * body tells the operations apart.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 镶嵌、卸下、替换宝石都交给 InlayProxy(参数里的 operate 区分)
/// </summary>
public class InlayCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		InlayProxy proxy = Facade.RetrieveProxy(InlayProxy.NAME) as InlayProxy;
		switch (notification.Name)
		{
			case "sAddJewel":
			case "sRemoveJewel":
			case "sReplaceJewel":
				proxy.sInlayEquip(notification.Body);
				break;
		}
	}
}
