/*
 * Forwards the "rPeakMyRecord" notification to PeakVsRecordWindow as a Proto50101520 message.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class PeakVsRecordMediator : Mediator {
    public const String NAME = "PeakVsRecordMediator";

    public PeakVsRecordMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public PeakVsRecordWindow view {
        get {
            return (ViewComponent as PeakVsRecordWindow);
        }
    }

    public override IList<string> ListNotificationInterests() {
        List<string> l = new List<string>();
        l.Add("rPeakMyRecord");
        return l;
    }
    #region 重写部分
    public override void HandleNotification(INotification notification) {
        String name = notification.Name;
        Object body = notification.Body;
        switch (name) {
            case "rPeakMyRecord":
                // The as cast gives null for any other body type, and view is null if the view
                // component is not a PeakVsRecordWindow.
                view.setData(body as Proto50101520);
                break;
        }
    }
    #endregion
}
