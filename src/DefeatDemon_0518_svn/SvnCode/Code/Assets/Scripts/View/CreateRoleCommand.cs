/*
 * Forwards name requests to CreateRoleProxy, either a random-name request or a rename that carries
 * the new name as a string body. The proxy is looked up on the first Execute and reused
 * afterwards.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 创建角色取名:CreateRolePanel发出的请求交给CreateRoleProxy
/// </summary>
public class CreateRoleCommand : SimpleCommand
{
    private CreateRoleProxy proxy;

    public override void Execute(INotification notification)
    {
        if (proxy == null)
            proxy = Facade.RetrieveProxy(CreateRoleProxy.NAME) as CreateRoleProxy;
        switch (notification.Name)
        {
            case "sGetPlayerRandomName":
                proxy.sGetPlayerRandomName();
                break;
            case "sChangeRoleName":
                // The body must be a string; any other type throws on the cast.
                proxy.sChangeRoleName((string)notification.Body);
                break;
        }
    }
}
