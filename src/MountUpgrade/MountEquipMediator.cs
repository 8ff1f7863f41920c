/*
 * Connects PureMVC notifications to the mount equipment window. Panel data from the server is
 * passed to MountEquipWindow.setdata, and a change in worn equipment triggers refreshMountEquip.
 * The window registers this mediator itself and removes it by NAME when destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class MountEquipMediator : Mediator
{
    public new const string NAME = "MountEquipMediator";

    public MountEquipMediator(object viewComponent)
        : base(NAME, viewComponent)
    {

    }
    /// <summary>
    /// Typed access to the window; it is null if the component is not a MountEquipWindow.
    /// </summary>
    public MountEquipWindow view
    {
        get
        {
            return ViewComponent as MountEquipWindow;
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("rMountEquipInfo");
        list.Add("rMountEquipPanelInfo");
        list.Add("updateMountEquipList");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string type = notification.Name;
        object body = notification.Body;

        switch (type)
        {
            case "rMountEquipPanelInfo":
                view.setdata(body as Proto51400414);
                break;
            case "updateMountEquipList":
                view.refreshMountEquip();
                break;
            default:
                break;
        }
    }
}
