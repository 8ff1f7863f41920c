/*
 * Relays the talisman click and the replies of the talisman-soul flow to the TalismanSoulWindow
 * held as the view component. ListNotificationInterests declares the five names this mediator
 * receives. HandleNotification casts each body to the type the matching window method takes: a
 * TalismanVo, a list of objects, a raw object or a bool.
 */
using UnityEngine;
using System.Collections;

using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class TalismanSoulMediator : Mediator
{
    public new const string NAME = "TalismanSoulMediator";

    public TalismanSoulMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    /// <summary>
    /// Null when the view component is not a TalismanSoulWindow, since it is read with as.
    /// </summary>
    public TalismanSoulWindow view
    {
        get { return ViewComponent as TalismanSoulWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ClickTalisman");
        list.Add("rGetTalismanSoulInfo");
        list.Add("rActivityTalismanSoul");
        list.Add("rSoulTalisman");
        list.Add("rChangeTalisman");

        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "ClickTalisman":
                view.SetData(body as TalismanVo);
                break;
            case "rActivityTalismanSoul":
                view.ActivityTalisman(body as TalismanVo);
                break;
            case "rGetTalismanSoulInfo":
                view.SetListData(body as List<object>);
                break;
            case "rSoulTalisman":
                view.UpdateData(body);
                break;
            case "rChangeTalisman":
                // The body must be a boxed bool here; the direct cast throws on any other type.
                view.ChangeBtnState((bool)body);
                break;
        }
    }
}
