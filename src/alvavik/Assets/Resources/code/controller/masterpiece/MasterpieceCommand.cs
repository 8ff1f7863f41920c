/*
 * Routes outgoing masterpiece requests to MasterpieceProxy. Each handled notification name maps to
 * one proxy call, upgrade and wear pass the body on, and unknown names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;
using Proto;
using UnityEngine;

class MasterpieceCommand:SimpleCommand
{
    private MasterpieceProxy proxy;
    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        string name = notification.Name;
        object body = notification.Body;
        // The proxy is looked up in the facade once and then kept in the field for later
        // executions.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(MasterpieceProxy.NAME) as MasterpieceProxy;
        }

        switch (name)
        {
            case "sMasterPieceInfo":
                proxy.sMasterpieceInfo();
                break;
            case "sUpgradeMasterpiece":
                proxy.sUpgradeMasterpiece(body);
                break;
            case "sWearMasterpiece":
                proxy.sWearMasterpiece(body);
                break;
        }
    }
}
