/*
 * Forwards the "rPeakRequestList" notification to PeakVsRequestWindow as a Proto50101505 message,
 * which the window hands to its request tab.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class PeakVsRequestMediator : Mediator
{
    public const String NAME = "PeakVsRequestMediator";

    public PeakVsRequestMediator(object viewComponent) : base(NAME, viewComponent)
    {
        
    }

    public PeakVsRequestWindow view
    {
        get
        {
            return (ViewComponent as PeakVsRequestWindow);
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> l = new List<string>();
        l.Add("rPeakRequestList");
        return l;
    }
    #region 重写部分
    public override void HandleNotification(INotification notification)
    {
        String name = notification.Name;
        Object body = notification.Body;
        switch (name)
        {
            case "rPeakRequestList":
                // The as cast gives null for any other body type, and view is null if the view
                // component is not a PeakVsRequestWindow.
                view.setData(body as Proto50101505);
                break;
        }
    }
    #endregion
}
