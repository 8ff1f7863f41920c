/*
 * Turns the "sLoveGiftInfo" and "sDrawLoveGift" notifications into the matching LoveGiftProxy
 * requests and ignores other names.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

internal class LoveGiftCommand : SimpleCommand
{
    private LoveGiftProxy proxy;

    public override void Execute(INotification notification)
    {
        base.Execute(notification);
        string name = notification.Name;
        object body = notification.Body;
        if (this.proxy == null)
        {
            // Looked up by NAME on first use, so LoveGiftProxy must already be registered with the
            // facade.
            this.proxy = base.Facade.RetrieveProxy(LoveGiftProxy.NAME) as LoveGiftProxy;
        }
        if (name != null)
        {
            // The test is inverted: "sLoveGiftInfo" goes to the else branch, and only
            // "sDrawLoveGift" acts here.
            if (!(name == "sLoveGiftInfo"))
            {
                if (name == "sDrawLoveGift")
                {
                    this.proxy.sDrawLoveGift();
                    return;
                }
            }
            else
            {
                this.proxy.sLoveGiftInfo();
            }
        }
    }
}
