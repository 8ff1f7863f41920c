/*
 * Ties a MagicTowerWindow view to the notification bus. It listens only for rGetWindowInfo, which
 * MagicTowerProxy sends with a TowerVO, and hands that body to the window's SetData.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

public class MagicTowerMediator:Mediator
{
    public const string NAME = "MagicTowerMediator";

    public MagicTowerMediator(object viewComponent) : base(NAME, viewComponent)
    {
        
    }

    public MagicTowerWindow getView()
    {
        // Gives null when the view component is not a MagicTowerWindow.
        return this.ViewComponent as MagicTowerWindow;
    }

    public override IList<string> ListNotificationInterests ()
    {
        var notifications = new List<string>();

        notifications.Add("rGetWindowInfo");


        return notifications;
    }
    
    public override void HandleNotification (INotification notification)
    {
        var name = notification.Name;
        var data = notification.Body;

        switch (name)
        {
            case "rGetWindowInfo":
                // The as cast passes null to SetData when the body is not a TowerVO.
                getView().SetData(data as TowerVO);
                break;
            default:

                break;
        }
    }
	
}
