/*
 * Turns fund request notifications into FundProxy calls, looking up the proxy on first use and
 * reusing it afterwards.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FundCommand : SimpleCommand
{
    private FundProxy proxy;

    public override void Execute(INotification notification)
    {
        if (proxy == null)
            proxy = Facade.RetrieveProxy(FundProxy.NAME) as FundProxy;
        var func = notification.Name;
        var param = notification.Body;
        switch (func)
        {
            case "S_FundBuy":
                // The body must be a boxed int here, as the cards send it, or the cast fails.
                proxy.SBuyFund((int)param);
                break;
            case "S_FundInformation":
                proxy.SGetFundInfo();
                break;
            case "S_FundGetAward":
                proxy.SGetFundAward((int)param);
                break;
        }
    }
}
