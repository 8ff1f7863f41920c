/*
 * Routes ranking notifications to the RankingProxy fetched in the constructor: "sGetRankList"
 * passes its body to sGetHangList, "sSetRankingModel" passes it as a RankInfoVO to sGetSingleInfo,
 * and any other name does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RankingCommand : SimpleCommand
{
    private RankingProxy proxy;

    public RankingCommand() : base()
    {
        proxy = Facade.RetrieveProxy(RankingProxy.NAME) as RankingProxy;
    }

    public override void Execute(INotification notification)
    {
        object _body = notification.Body;
        string _name = notification.Name;
        switch (_name)
        {
            case "sGetRankList":
                proxy.sGetHangList(_body);
                break;
            case "sSetRankingModel":
                proxy.sGetSingleInfo(_body as RankInfoVO);
                break;
        }
    }
}
