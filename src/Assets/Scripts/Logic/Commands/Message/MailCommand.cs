/*
 * Routes mail notifications to MailProxy, looking the proxy up once and keeping it in a field. The
 * body must match each case. "sMailDetailInfo" and "sSubmitAttachment" unbox a long, so a boxed
 * int throws InvalidCastException. The two as casts pass null when the type is wrong. Unknown
 * names are ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;
public class MailCommand : SimpleCommand
{
    MailProxy proxy;
    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string name = notification.Name;
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
        }
        switch (name)
        {
            case "sMailList":
                proxy.sMailList();
                break;
            case "sMailDetailInfo":
                proxy.sMailDetailInfo((long)body);
                break;
            case "sSubmitAllAttachment":
                proxy.sSubmitAllAttachment();
                break;
            case "sSubmitAttachment":
                proxy.sSubmitAttachment((long)body);
                break;
            case "sDeleteMail":
                proxy.sDeleteMail(body as deleteMailVO);
                break;
            case "sSendMail":
                proxy.sSendMail(body as MailInfoVO);
                break;
        }
    }

}
