/*
 * Connects the pack view window to the PureMVC facade, so that notifications sent from anywhere
 * reach the window as direct method calls. The window creates and registers this mediator itself,
 * and removes it by name when it is destroyed.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PackViewMediator : Mediator
{
    public const string NAME = "PackViewMediator";

    public PackViewMediator(object viewComponent) : base(NAME, viewComponent)
    {
    }

    public PackViewWindow view
    {
        // Yields null if the component passed to the constructor is not a PackViewWindow, and each
        // handler below would then throw.
        get { return ViewComponent as PackViewWindow; }
    }

    /// <summary>
    /// The facade delivers only the notification names in this list to HandleNotification.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("rGetPackInfo");
        list.Add("rPackSort");
        list.Add("RefreshPackItem");
        list.Add("UpdateMoney");
        list.Add("onBagSelected");
        list.Add("packListItemInitFinish");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string cmd = notification.Name;
        object obj = notification.Body;

        switch (cmd)
        {
            case "rGetPackInfo":
                view.rGetPackInfo();
                break;
            case "rPackSort":
                view.rPackSort();
                break;
            case "RefreshPackItem":
                // The `as` cast passes null when the body is not an UpdateVO.
                view.updateItems(obj as UpdateVO);
                break;
            case "UpdateMoney":
                view.updateMoney();
                break;
            case "onBagSelected":
                // Unboxing throws if the body is not a boxed int.
                view.updateSale((int) obj);
                break;
            case "packListItemInitFinish":
                view.listItemInitOver();
                break;
        }
    }
}
