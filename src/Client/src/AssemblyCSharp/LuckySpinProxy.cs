/*
 * Network layer for the purchase and recharge spin windows. Requests go out over the "default"
 * connection. Three server messages are routed by their type field through GetWindow to the
 * SpinPurchase or SpinRecharge window, if it is open. The icon-state message is stored in
 * LuckySpinConfig.openList and rebroadcast as "rShowLotteryIcon". Replies with a non-zero error
 * code are ignored, except that a failed lottery re-enables LuckySpinConfig.canClick.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

public class LuckySpinProxy : Proxy
{
    public static string NAME = "LuckySpinProxy";
    IConnection con;

    public LuckySpinProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50101801", rGetInfo);
        MsgUtil.addEventListener("50101802", rLottery);
        MsgUtil.addEventListener("81400911", rLog);
        MsgUtil.addEventListener("81400912", rRefreshIcon);
	}

    public void sCloseWindow()
    {
        BaseCmd msg = new BaseCmd(10101803);
        con.sendMsg<BaseCmd>(msg);
    }

    public void sGetInfo(int type)
    {
        Proto.Proto10101801 msg = new Proto.Proto10101801();
        // The reply carries a type that GetWindow uses to route it back to the matching window.
        msg.type = type;
        con.sendMsg<Proto.Proto10101801>(msg);
    }

    public void sLottery(Proto.Proto10101802 data)
    {
        // A fresh message is built and only type1 and type2 are copied from the caller's object.
        Proto.Proto10101802 msg = new Proto.Proto10101802();
        msg.type1 = data.type1;
        msg.type2 = data.type2;
        con.sendMsg<Proto.Proto10101802>(msg);
    }

    private void rGetInfo(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == 0)
        {
            Proto50101801 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(),
                typeof(Proto.Proto50101801)) as Proto.Proto50101801;
            // The reply is dropped when the matching window is not open.
            if (GetWindow(msg.type) != null)
                GetWindow(msg.type).SetInitData(msg);
        }
    }

    private void rLottery(object evt)
    {
        // A failed lottery re-enables clicking; on success this method leaves canClick unchanged.
        if (((ByteCode)evt).getErrorCode() != 0)
            LuckySpinConfig.canClick = true;
        if (((ByteCode)evt).getErrorCode() == 0)
        {
            Proto50101802 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(),
                typeof(Proto.Proto50101802)) as Proto.Proto50101802;
            // Routed by type1 rather than type.
            if (GetWindow(msg.type1) != null)
                GetWindow(msg.type1).SetLotteryData(msg);
        }
    }

    private void rLog(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == 0)
        {
            Proto81400911 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(),
                typeof(Proto.Proto81400911)) as Proto.Proto81400911;
            if (GetWindow(msg.type) != null)
                GetWindow(msg.type).SetLog(msg);
        }
    }

    private void rRefreshIcon(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == 0)
        {
            Proto81400912 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(),
                typeof(Proto.Proto81400912)) as Proto.Proto81400912;
            // The state is stored before the broadcast, so listeners calling LuckySpinConfig
            // methods see the new flags.
            LuckySpinConfig.openList = msg.state;
                SendNotification("rShowLotteryIcon", msg.state);
        }
    }

    /// <summary>
    /// Casts the int to SPIN_TYPE. Values other than Purchase and Recharge, or a window that is not
    /// open, give null, so callers check before using the result.
    /// </summary>
    LuckySpinWindow GetWindow(int type)
    {
        LuckySpinWindow window = null;
        switch ((SPIN_TYPE)type)
        { 
            case SPIN_TYPE.Purchase:
                if (SpinPurchase.IsOpen())
                    window = SpinPurchase.Instance;
                break;
            case SPIN_TYPE.Recharge:
                if (SpinRecharge.IsOpen())
                    window = SpinRecharge.Instance;
                break;
        }
        return window;
    }
}
