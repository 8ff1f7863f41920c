/*
 * Binds PackWindow to the notification bus. The pack info, sort, money, cell-open and list-init
 * notifications only trigger a view call. RefreshPackItem passes an UpdateVO, and
 * rGetPackCellOpenInfo passes its body through unchanged. view casts ViewComponent again on each
 * access, so it is null if the component is not a PackWindow.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 背包窗口的中介:背包数据、格子开启、整理、金钱的通知交给窗口
/// </summary>
public class PackMediator : Mediator
{
    public const string NAME = "PackMediator";

    public PackMediator(object viewComponent) : base(NAME, viewComponent)
    {
    }

    public PackWindow view
    {
        get { return ViewComponent as PackWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("rGetPackInfo");
        list.Add("rPackSort");
        list.Add("RefreshPackItem");
        list.Add("UpdateMoney");
        list.Add("packListItemInitFinish");
        list.Add("rGetPackCellOpenInfo");
        list.Add("rOpenPackCell");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        object obj = notification.Body;

        switch (notification.Name)
        {
            case "rGetPackInfo":
                view.rGetPackInfo();
                break;
            case "rPackSort":
                view.rPackSort();
                break;
            case "RefreshPackItem":
                // A body that is not an UpdateVO reaches updateItems as null.
                view.updateItems(obj as UpdateVO);
                break;
            case "UpdateMoney":
                view.updateMoney();
                break;
            case "packListItemInitFinish":
                view.listItemInitOver();
                break;
            case "rGetPackCellOpenInfo":
                view.rGetPackCellOpenInfo(obj);
                break;
            case "rOpenPackCell":
                view.rOpenPackCell();
                break;
        }
    }
}
