/*
 * Routes three spin notifications to LuckySpinProxy, casting each body to the type the proxy
 * method takes.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class LuckySpinCommand : SimpleCommand
{
    LuckySpinProxy proxy;

    public override void Execute(INotification notification)
    {
        object b = notification.Body;
        string name = notification.Name;

        // Looked up by NAME on first use, so LuckySpinProxy must already be registered with the
        // facade.
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(LuckySpinProxy.NAME) as LuckySpinProxy;
        }
        switch (name)
        { 
            case "sGetSpinInfo":
                // The body must be a boxed int; any other type makes the cast throw.
                proxy.sGetInfo((int)b);
                break;
            case "sLottery":
                // The body must be a Proto10101802; the proxy copies only its type1 and type2.
                proxy.sLottery((Proto.Proto10101802)b);
                break;
            case "sCloseSpinWindow":
                proxy.sCloseWindow();
                break;
        }
    }
}
