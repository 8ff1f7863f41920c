/*
 * Routes the three login-gift request notifications to LoginGiftProxy. The proxy is fetched from
 * the facade on the first Execute and kept in a field for later calls, and notification names
 * other than these three are ignored.
 */
using AssemblyCSharp;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

public class LoginGiftCommand : SimpleCommand
{
    private LoginGiftProxy proxy;

    public override void Execute(INotification notification)
    {
        object o = notification.Body;
        string name = notification.Name;
        if (proxy == null)
        {
            proxy = (Facade.RetrieveProxy(LoginGiftProxy.NAME) as LoginGiftProxy);
        }
        switch (name)
        {
            case "sIsHaveLoginGift":
                proxy.sIsHaveLoginGift();
                break;
            case "sObtainLoginGift":
                proxy.sObtainLoginGift();
                break;
            case "sGetLoginGift":
                // The body must be a boxed int holding the day to claim; any other type makes this
                // cast throw.
                proxy.sGetLoginGift((int)o);
                break;
        }
    }
}
