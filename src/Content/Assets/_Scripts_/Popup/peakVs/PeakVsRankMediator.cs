/*
 * Forwards the "rPeakWorthRank" notification to PeakVsRankWindow as a list of ProtoTravPeakWorth,
 * one call per page the window requests.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class PeakVsRankMediator : Mediator {
    public const String NAME = "PeakVsRankMediator";

    public PeakVsRankMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public PeakVsRankWindow view {
        get {
            return (ViewComponent as PeakVsRankWindow);
        }
    }

    public override IList<string> ListNotificationInterests() {
        List<string> l = new List<string>();
        l.Add("rPeakWorthRank");
        return l;
    }
    #region 重写部分
    public override void HandleNotification(INotification notification) {
        String name = notification.Name;
        Object body = notification.Body;
        switch (name) {
            case "rPeakWorthRank":
                // The as cast gives null for any other body type, and view is null if the view
                // component is not a PeakVsRankWindow.
                view.setData(body as List<ProtoTravPeakWorth>);
                break;
        }
    }
    #endregion
}
