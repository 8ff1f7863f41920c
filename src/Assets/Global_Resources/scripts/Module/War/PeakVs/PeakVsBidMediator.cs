/*
 * Hands team detail and bid list replies to the PeakBidWindow it wraps. The team info body goes to
 * setData as Proto50101510. The bid list body is split into its promotion turns and its copper
 * list.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// 竞猜下注窗口：对阵双方战队详情、可选的下注额
/// </summary>
public class PeakVsBidMediator : Mediator
{
    public const string NAME = "PeakVsBidMediator";

    public PeakVsBidMediator(object viewComponent) : base(NAME, viewComponent)
    {
    }

    public PeakBidWindow view
    {
        get { return ViewComponent as PeakBidWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { "rPeakTeamInfo", "rPeakBidList" };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "rPeakTeamInfo":
                view.setData(notification.Body as Proto50101510);
                break;
            case "rPeakBidList":
                // The body must be a Proto50101526. The turns are set before the bid list.
                Proto50101526 data = notification.Body as Proto50101526;
                view.setTurns(data.promot_turns);
                view.setBidList(data.copper_list);
                break;
        }
    }
}
