/*
 * Bridges the fund screens and the server: the public S methods send requests on the "default"
 * connection, and the private R handlers, registered by reply id in the constructor, turn replies
 * into notifications. Buy and award replies both re-request fund info, and the info reply rebuilds
 * the shared FundUtil.voList and the claimable count before announcing R_FundInformation.
 */
using AssemblyCSharp;
using Proto;

public class FundProxy : PureMVC.Patterns.Proxy
{
    public static string NAME = "FundProxy";
    private IConnection connection;

    public FundProxy() : base(NAME)
    {
        connection = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51400004", RBuyFund);
        MsgUtil.addEventListener("51400005", RGetFundAward);
        MsgUtil.addEventListener("51400006", RGetFundInfo);
    }

    public void SBuyFund(int type)
    {
        Proto11400004 cmd = new Proto11400004();
        cmd.type = type;
        connection.sendMsg(cmd);
    }

    private void RBuyFund(object obj)
    {
        AppFacade.getInstance().SendNotification("S_FundInformation");
    }

    public void SGetFundAward(int type)
    {
        Proto11400005 cmd = new Proto11400005();
        cmd.type = type;
        connection.sendMsg(cmd);
    }

    private void RGetFundAward(object obj)
    {
        // Turns the icon effect off first; the following info reply turns it back on if any card
        // is still claimable.
        AppFacade.getInstance().SendNotification("L_FundShowIconEffect", false);
        AppFacade.getInstance().SendNotification("S_FundInformation");
    }

    public void SGetFundInfo()
    {
        BaseCmd cmd = new BaseCmd(11400006);
        connection.sendMsg(cmd);
    }

    private void RGetFundInfo(object obj)
    {
        ByteCode code = (ByteCode) obj;
        // A non-zero error code leaves voList untouched and sends no notification, so the view
        // keeps its previous data.
        if (code.getErrorCode() == 0)
        {
            Proto51400006 proto =
                MsgUtil.unSerialize(code.getBody(), typeof (Proto51400006)) as Proto51400006;
            FundUtil.voList.Clear();
            // The loop length comes from state_set; left_times_set and price_set are read at the
            // same index, so they must be at least as long, and the single total_recharge is
            // copied into every entry.
            int _dataCount = proto.state_set.Count;
            for (int i = 0; i < _dataCount; i++)
            {
                FundInfoVO vo = new FundInfoVO();
                vo.buttonState = proto.state_set[i];
                vo.leftTimes = proto.left_times_set[i];
                vo.price = proto.price_set[i];
                vo.recharge = proto.total_recharge;
                FundUtil.voList.Add(vo);
            }
            FundUtil.UpdateGetAwardTimes();
            AppFacade.getInstance().SendNotification("L_FundShowIconEffect", FundUtil.getAwardTimes > 0);
            AppFacade.getInstance().SendNotification("R_FundInformation");
        }
    }
}
