/*
 * Network side of the love-gift feature. It sends two bodiless BaseCmd requests over the "default"
 * connection and turns two server messages into PureMVC notifications. Replies with a non-zero
 * error code are dropped without any notification.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

public class LoveGiftProxy : Proxy
{
    private IConnection con;
    public static string NAME = "LoveGiftProxy";

    public LoveGiftProxy() : base(NAME)
    {
        this.con = ConnectionManager.getConnection("default");
        // Listeners are attached in the constructor, so they are active as soon as the proxy is
        // constructed.
        MsgUtil.addEventListener("51401806", new MsgUtil.funcDelegate(this.rLoveGiftInfo));
        MsgUtil.addEventListener("81401805", new MsgUtil.funcDelegate(this.aShowLoveGift));
    }

    internal void sDrawLoveGift()
    {
        BaseCmd message = new BaseCmd(11401807);
        this.con.sendMsg<BaseCmd>(message);
    }

    internal void sLoveGiftInfo()
    {
        BaseCmd message = new BaseCmd(11401806);
        this.con.sendMsg<BaseCmd>(message);
    }


    #region Private Methods

    void aShowLoveGift(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != 0)
            return;
        Proto81401805 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81401805)) as Proto81401805;
        // Only a show value of exactly 1 becomes true; any other value hides the icon.
        SendNotification("aShowLoveGiftIcon", msg.show == 1);
    }

    void rLoveGiftInfo(object evt)
    {
        if (((ByteCode)evt).getErrorCode() != 0)
            return;
        Proto51401806 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401806)) as Proto51401806;
        // LoveGiftMediator receives this and forwards the message to LoveGiftWindow.setData.
        SendNotification("rLoveGiftInfo", msg);
    }
	#endregion
}
