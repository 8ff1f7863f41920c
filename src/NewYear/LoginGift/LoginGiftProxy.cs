/*
 * Exchanges login-gift messages with the server over the default connection. Each s-method sends
 * one request, and the reply handlers registered in the constructor act only when the error code
 * is 0. They then update LoginGiftDataCenter or send notifications. On the first presence reply
 * that shows a reward which can also be drawn, showWin is set and the gift-list request is
 * scheduled, so the list reply opens the gift window that one time.
 */
using AssemblyCSharp;
using PureMVC.Patterns;
using Proto;

public class LoginGiftProxy : Proxy
{
    public new static string NAME = "LoginGiftProxy";
    private IConnection con;
    /// <summary>
    /// Lets only the first presence reply trigger the automatic open; later replies only refresh
    /// the icon state.
    /// </summary>
    private bool isFirstSend = true;
    public LoginGiftProxy()
        : base(LoginGiftProxy.NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400117", rObtainLoginGift);
        MsgUtil.addEventListener("51400118", rGetLoginGift);
        MsgUtil.addEventListener("51400119", rIsHaveLoginGift);
    }

    //---------------------------------------------------------------------------
    public void sIsHaveLoginGift()
    {
        BaseCmd bc = new BaseCmd(11400119);
        con.sendMsg(bc);
    }

    private void rIsHaveLoginGift(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == 0)
        {
            Proto51400119 ev = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400119)) as Proto51400119;
            //是否有奖励
            //发送请求消息,是否打开界面
            System.Collections.Hashtable data = new System.Collections.Hashtable();
            // updateType is 0 when a reward exists and 1 otherwise; isActive is true only for
            // draw_flag 1.
            data.Add("updateType", ev.reward_flag == 1 ? 0 : 1);
            data.Add("isActive", ev.draw_flag == 1);
            SendNotification("updateLoginGift", data);

            LoginGiftDataCenter.showIcon = ev.reward_flag == 1;

            if (isFirstSend)
            {
                isFirstSend = false;
                if (ev.draw_flag == 1 && ev.reward_flag == 1)
                {
                    LoginGiftDataCenter.showWin = true;
                    //等登录完成打开奖励窗口
                    FrameTimerManager.getInstance("default").add(10, 1, () =>
                    {
                        sObtainLoginGift();
                    });
                }
            }
        }
    }

    public void sObtainLoginGift()
    {
        BaseCmd bc = new BaseCmd(11400117);
        con.sendMsg(bc);
    }

    private void rObtainLoginGift(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == 0)
        {
            Proto51400117 ev = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400117)) as Proto51400117;
            //完成登陆天数
            LoginGiftDataCenter.loginDays = ev.login_days;
            //已领取天数
            LoginGiftDataCenter.drawDays = ev.draw_days;
            //奖品列表
            LoginGiftDataCenter.giftList = ev.login_reward;
            //购买过充值的VIP
            LoginGiftDataCenter.drawVips = ev.draw_vips;
            // showWin is cleared before opening, so later list replies only refresh the data and
            // do not reopen the window.
            if (LoginGiftDataCenter.showWin)
            {
                LoginGiftDataCenter.showWin = false;
                //打开奖励窗口
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("LoginGiftWindow", 0, 1, new MyVector(UnityEngine.Vector3.zero)));
            }
        }
    }

    public void sGetLoginGift(int day)
    {
        // The day to claim goes into draw_day, and the reply's draw_day becomes the body of the
        // rGetLoginGift notification.
        Proto11400118 pc = new Proto11400118();
        pc.draw_day = day;
        con.sendMsg(pc);
    }

    private void rGetLoginGift(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == 0)
        {
            Proto51400118 ev = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400118)) as Proto51400118;
            SendNotification("rGetLoginGift", ev.draw_day);
        }
    }
}
