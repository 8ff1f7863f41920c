/*
 * Receives masterpiece replies and hands their bodies to the MasterpieceWindow view component,
 * sending upgrade replies as ProtoFairyAct and wear replies as an int.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using Proto;

public class MasterpieceMediator:Mediator
{
    public const string NAME = "MECompoundMediator";
    public MasterpieceMediator(object viewComponent)
       : base(MasterpieceMediator.NAME, viewComponent)
    {

    }

    public MasterpieceWindow view
    {
        get
        {
            return ViewComponent as MasterpieceWindow;
        }
    }

    /// <summary>
    /// Only names listed here reach HandleNotification, so a new reply case must be added both here
    /// and in the switch below.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("rMasterPieceInfo");
        list.Add("rUpgradeMasterpiece");
        list.Add("rWearMasterpiece");
        return list;
    }


    public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
        object body = notification.Body;
        switch (name)
        {
            case "rMasterPieceInfo":
                view.setData(body);
                break;
            case "rUpgradeMasterpiece":
                view.rUpgrade(body as ProtoFairyAct);
                break;
            case "rWearMasterpiece":
                // This is an unboxing cast, so the body has to be a boxed int and any other type
                // throws here.
                view.rWear((int)body);
                break;
            
        }
    }
}
