/*
 * Links PeakJoinTeamWindow to PureMVC: the "rPeakTeamList" reply goes to the window's setData as a
 * team list, and "rPeakJoinTeam" makes the window call update on every row cell.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class PeakJoinTeamMediator : Mediator
{
    public new const string NAME = "PeakJoinTeamMediator";

    public PeakJoinTeamMediator(object viewComponent) : base(NAME, viewComponent)
    {
        
    }

    public PeakJoinTeamWindow view
    {
        get { return ViewComponent as PeakJoinTeamWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("rPeakTeamList");
        list.Add("rPeakJoinTeam");

        return list;
    }
    
    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;

        object body = notification.Body;

        switch (name)
        {
            case "rPeakTeamList":
                // A body of any other type reaches setData as null through the as cast.
                view.setData(body as List<ProtoTravelTeam>);
                break;
            case "rPeakJoinTeam":
                view.update();
                break;
            default:
                break;
        }
    }
}
