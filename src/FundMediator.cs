/*
 * Connects the fund window to fund info replies: on R_FundInformation it tells the window's root
 * view to redraw its cards from FundUtil.voList.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FundMediator : Mediator
{
    public new const string NAME = "FundMediator";

    public FundMediator(object viewcomponent) : base(NAME, viewcomponent)
    {
        
    }

    public FundWindow GetView()
    {
        // This is null if the view component is not a FundWindow.
        return ViewComponent as FundWindow;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("R_FundInformation");
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        string func = notification.Name;
        object param = notification.Body;
        switch (func)
        {
            case "R_FundInformation":
                GetView().rootView.SetData();
            break;
        }
    }
}
