/*
 * Talks to the server about level awards over the default connection. sGetLvAwardInfo and
 * sGetAward send requests, and the handlers registered in the constructor act only when the error
 * code is 0. They turn replies into r_GetLvAwardInfo and r_GetLvAward notifications. A third
 * message switches the LevelAward entry of the main window on or off and passes awrds_num through
 * OpenLvAwardIcon.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Patterns;
using Proto;

//等级奖励Proxy
public class LevelAwardProxy : Proxy
{
    public new static string NAME = "LevelAwardProxy";
    public LevelAwardProxy()
        : base(LevelAwardProxy.NAME)
    {
        con = ConnectionManager.getConnection("default");
        //注册
        MsgUtil.addEventListener("51401451", rGetLvAwardInfo);
        MsgUtil.addEventListener("51401452", rGetAward);
        MsgUtil.addEventListener("81401406", OpenIcon);
    }

    private IConnection con;

    public void sGetLvAwardInfo()
    {
        BaseCmd bc = new BaseCmd(11401451);
        con.sendMsg(bc);
    }
    private void rGetLvAwardInfo(object bc)
    {
        if (((ByteCode)bc).getErrorCode()==0)
        {
            Proto51401451 pc = MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51401451)) as Proto51401451;
            // Copies the entries into a new List<ProtoLvlReward>, the type LevelAwardMediator
            // casts the body to.
            List<Proto.ProtoLvlReward> rewardList = new List<ProtoLvlReward>();
            int len = pc.rewards_info.Count;
            for (int loc1 = 0; loc1 < len; loc1++)
            {
                rewardList.Add(pc.rewards_info[loc1]);
            }
            AppFacade.getInstance().SendNotification("r_GetLvAwardInfo", rewardList);
        }
    }
    
    public void sGetAward(int lv)
    {
        Proto11401452 pc = new Proto11401452();
        pc.level = lv;
        con.sendMsg(pc);
    }
    private void rGetAward(object bc)
    {
        if (((ByteCode)bc).getErrorCode()==0)
        {
           Proto51401452 pc = MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto51401452)) as Proto51401452;
           // pc.level is the level the server confirmed, which the window uses to find the cells
           // to mark as claimed.
           AppFacade.getInstance().SendNotification("r_GetLvAward",pc.level);
        }
    }
    
    private void OpenIcon(object bc)
    {
        if (((ByteCode)bc).getErrorCode()==0)
        {
            Proto81401406 pc = MsgUtil.unSerialize(((ByteCode)bc).getBody(),typeof(Proto81401406)) as Proto81401406;
            // enable becomes a bool, so any nonzero value passes true and 0 passes false.
            MainWinUtil.OpenFunction("LevelAward", pc.enable != 0);
            AppFacade.getInstance().SendNotification("OpenLvAwardIcon",pc.awrds_num);
        }
        
    }
}
