/*
 * Mediator for HunterWindow. It declares three notification interests but reacts only to
 * "rEnterHunter", which destroys the window; the other two arrive and are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using Proto;

public class HunterMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "HunterMediator";

    public HunterMediator(object viewComponent)
        : base(NAME, viewComponent)
    {


    }


    public HunterWindow getView()
    {
        return (this.ViewComponent as HunterWindow);
    }

    /// <summary>
    /// 返回需要处理的事件列表
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add("rOtherPetMountInfo");
        lst.Add("rGetOtherInfo");
        lst.Add("rEnterHunter");

        return lst;
    }

    /// <summary>
    /// 事件处理中心
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        // name and obj are read for every notification, but only name is compared.
        string name = notification.Name;
        object obj = notification.Body;
        //进了猎魔场，关掉窗口
        if (name == "rEnterHunter")
            getView().destroy();
    }
}
