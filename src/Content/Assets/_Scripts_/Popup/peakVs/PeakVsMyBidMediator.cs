/*
 * Forwards the "rPeakMyBidInfo" notification to PeakVsMyBidWindow as a list of ProtoTravelPeakBet.
 * The window registers the mediator under NAME and removes it by that name on destroy.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class PeakVsMyBidMediator : Mediator {
    public const String NAME = "PeakVsMyBidMediator";

    public PeakVsMyBidMediator(object viewComponent) : base(NAME, viewComponent) {

    }

    public PeakVsMyBidWindow view {
        get {
            return (ViewComponent as PeakVsMyBidWindow);
        }
    }

    public override IList<string> ListNotificationInterests() {
        List<string> l = new List<string>();
        l.Add("rPeakMyBidInfo");
        return l;
    }
    #region 重写部分
    public override void HandleNotification(INotification notification) {
        String name = notification.Name;
        Object body = notification.Body;
        switch (name) {
            case "rPeakMyBidInfo":
                // The as cast gives null when the body is not that list type, and view is null if
                // the view component is not a PeakVsMyBidWindow.
                view.setData(body as List<ProtoTravelPeakBet>);
                break;
        }
    }
    #endregion
}
