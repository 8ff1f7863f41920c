/*
 * Forwards five notifications to PeakVSWindow: team info, division info, the scheme list and
 * another player's info each go to a setter on the window, and a scene change destroys the window.
 * Bodies are cast with as, so a reply of an unexpected type reaches its setter as null.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class PeakVSMediator : Mediator
{
    public new const string NAME = "PeakVSMediator";

    public PeakVSMediator(object viewComponent)
        : base(NAME, viewComponent)
    {

    }

    public PeakVSWindow view
    {
        get { return ViewComponent as PeakVSWindow; }
    }

    /// <summary>
    /// 注册消息列表
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();

        list.Add("rPeakMyTeamInfo");
        list.Add("rPeakDivisionInfo");
        list.Add("rPeakVsSchemeList");
        list.Add("rSceneChanged");
        list.Add("rGetOtherInfo");

        return list;
    }
    /// <summary>
    /// 消息列表处理
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;

        object body = notification.Body;

        switch (name)
        {
            case "rPeakMyTeamInfo":
                this.view.setTeamInfo(body as Proto50101501);
                break;
            case "rPeakDivisionInfo":
                this.view.setOtherTeam(body as Proto50101509);
                break;
            case "rPeakVsSchemeList":
                this.view.setSchemeList(body as Proto50101516);
                break;

            case "rGetOtherInfo":
                this.view.setModelInfo(body as Proto50100156);
                break;
            case "rSceneChanged":
                // Leaving the scene closes the window, and with it whatever the window's destroy
                // removes.
                this.view.destroy();
                break;
            default:
                break;
        }
    }
}
