/*
 * Handles the cross-server team contest on the "default" connection: request methods send protos,
 * and the constructor binds reply and push ids to handlers. Reply handlers act only when ok()
 * passes, mostly forwarding a notification named "rPeak…". Several replies that change the team
 * just request the player's team info again. Push handlers decode without an error check and
 * create status panels on demand or store data in PeakVSData statics. They then open modules via
 * "menuOpen".
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 巅峰之战(跨服战队赛)：战队、报名、淘汰赛/晋级赛、竞猜
/// </summary>
public class PeakVSProxy : Proxy
{
    public const string NAME = "PeakVSProxy";
    private IConnection con;

    public PeakVSProxy() : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50101501", rMyTeamInfo);
        MsgUtil.addEventListener("50101504", rCreateTeam);
        MsgUtil.addEventListener("50101505", rRequestList);
        MsgUtil.addEventListener("50101509", rDivision);
        MsgUtil.addEventListener("50101510", rTeamInfo);
        MsgUtil.addEventListener("50101511", rTeamList);
        MsgUtil.addEventListener("50101512", rJoinTeam);
        MsgUtil.addEventListener("50101513", rResponseJoinTeam);
        // Six reply ids share rTeamChanged, whose only effect is a fresh getMyTeamInfo.
        MsgUtil.addEventListener("50101514", rTeamChanged);
        MsgUtil.addEventListener("50101515", rTeamChanged);
        MsgUtil.addEventListener("50101516", rSchemeList);
        MsgUtil.addEventListener("50101517", rInvite);
        MsgUtil.addEventListener("50101518", rTeamChanged);
        MsgUtil.addEventListener("50101519", rCombatResult);
        MsgUtil.addEventListener("50101520", rMyRecord);
        MsgUtil.addEventListener("50101521", rTeamChanged);
        MsgUtil.addEventListener("50101522", rTeamChanged);
        MsgUtil.addEventListener("50101523", rTeamChanged);
        MsgUtil.addEventListener("50101524", rEnter);
        MsgUtil.addEventListener("50101525", rWorthRank);
        MsgUtil.addEventListener("50101526", rBidList);
        MsgUtil.addEventListener("50101527", rBid);
        MsgUtil.addEventListener("50101528", rMyBidInfo);
        MsgUtil.addEventListener("80101502", rFightInfo);
        MsgUtil.addEventListener("80101503", rFightResult);
        MsgUtil.addEventListener("80101506", rEliminateState);
        MsgUtil.addEventListener("80101507", rPromotState);
        MsgUtil.addEventListener("80101508", rPair);
    }

    private bool ok(object evt)
    {
        // Zero is the only success code.
        return ((ByteCode)evt).getErrorCode() == 0;
    }

    private T body<T>(object evt)
    {
        // A hard cast: a decoded object of another type throws InvalidCastException, unlike the
        // as-cast in FuBenProxy.
        return (T)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(T));
    }

    private void send(int id)
    {
        // For requests that carry no fields besides the command id.
        con.sendMsg<BaseCmd>(new BaseCmd(id));
    }

    #region 战队
    public void getMyTeamInfo()
    {
        send(10101501);
    }

    private void rMyTeamInfo(object evt)
    {
        if (ok(evt)) SendNotification("rPeakMyTeamInfo", body<Proto50101501>(evt));
    }

    public void createTeam(int icon, string name)
    {
        Proto10101504 msg = new Proto10101504();
        msg.team_icon = icon;
        msg.team_name = name;
        con.sendMsg<Proto10101504>(msg);
    }

    private void rCreateTeam(object evt)
    {
        if (!ok(evt)) return;
        // Sends "menuOpen" for "peakVsCreateTeam" with -1, then requests the player's team so the
        // new one is loaded.
        SendNotification("menuOpen", new ModuleParam("peakVsCreateTeam", -1));
        getMyTeamInfo();
    }

    public void getTeamInfo(long teamId)
    {
        Proto10101510 msg = new Proto10101510();
        msg.team_id = teamId;
        con.sendMsg<Proto10101510>(msg);
    }

    private void rTeamInfo(object evt)
    {
        if (ok(evt)) SendNotification("rPeakTeamInfo", body<Proto50101510>(evt));
    }

    // type: 0 第一页 1 下一页；isNotFull: 1 只要未满人的战队
    public void getTeamList(int type, int isNotFull)
    {
        Proto10101511 msg = new Proto10101511();
        msg.type = type;
        msg.is_not_full = isNotFull;
        con.sendMsg<Proto10101511>(msg);
    }

    private void rTeamList(object evt)
    {
        // Only team_list is forwarded, not the whole reply.
        if (ok(evt)) SendNotification("rPeakTeamList", body<Proto50101511>(evt).team_list);
    }

    public void joinTeam(long teamId)
    {
        Proto10101512 msg = new Proto10101512();
        msg.team_id = teamId;
        con.sendMsg<Proto10101512>(msg);
    }

    private void rJoinTeam(object evt)
    {
        // The notification carries no body.
        if (ok(evt)) SendNotification("rPeakJoinTeam");
    }

    public void getRequestList()
    {
        send(10101505);
    }

    private void rRequestList(object evt)
    {
        if (ok(evt)) SendNotification("rPeakRequestList", body<Proto50101505>(evt));
    }

    // type: 1 同意 2 拒绝
    public void responseJoinTeam(long roleId, int type)
    {
        Proto10101513 msg = new Proto10101513();
        msg.role_id = roleId;
        msg.type = type;
        con.sendMsg<Proto10101513>(msg);
    }

    private void rResponseJoinTeam(object evt)
    {
        if (!ok(evt)) return;
        // After accepting or rejecting, both the request list and the team are reloaded, as two
        // requests in a row.
        getRequestList();
        getMyTeamInfo();
    }

    public void kickedTeamer(long roleId)
    {
        Proto10101514 msg = new Proto10101514();
        msg.role_id = roleId;
        con.sendMsg<Proto10101514>(msg);
    }

    public void assignmentTeamer(long roleId)
    {
        Proto10101515 msg = new Proto10101515();
        msg.role_id = roleId;
        con.sendMsg<Proto10101515>(msg);
    }

    public void invite(string roleName)
    {
        Proto10101517 msg = new Proto10101517();
        msg.role_name = roleName;
        con.sendMsg<Proto10101517>(msg);
    }

    private void rInvite(object evt)
    {
        // Failure shows nothing; success shows a fixed confirmation.
        if (ok(evt)) OperateAlert.getInstance().show("邀请已发出");
    }

    public void responseInvite(long teamId, int type)
    {
        Proto10101518 msg = new Proto10101518();
        msg.team_id = teamId;
        msg.type = type;
        con.sendMsg<Proto10101518>(msg);
    }

    public void dissolutionTeam()
    {
        send(10101521);
    }

    public void exitTeam()
    {
        send(10101522);
    }

    public void enroll()
    {
        send(10101523);
    }

    // 踢人、转让队长、回应邀请、解散、退出、报名之后战队变了：重新取我的战队
    private void rTeamChanged(object evt)
    {
        if (ok(evt)) getMyTeamInfo();
    }

    // 进入比赛场景，关闭巅峰之战窗口
    public void enter()
    {
        send(10101524);
    }

    private void rEnter(object evt)
    {
        if (ok(evt)) SendNotification("menuOpen", new ModuleParam("peakVS", -1));
    }
    #endregion

    #region 赛程、战绩、排行
    // type: 0 第一页 1 下一页
    public void getDivision(int type)
    {
        Proto10101509 msg = new Proto10101509();
        msg.type = type;
        con.sendMsg<Proto10101509>(msg);
    }

    private void rDivision(object evt)
    {
        if (ok(evt)) SendNotification("rPeakDivisionInfo", body<Proto50101509>(evt));
    }

    public void getSchemeList()
    {
        send(10101516);
    }

    private void rSchemeList(object evt)
    {
        if (ok(evt)) SendNotification("rPeakVsSchemeList", body<Proto50101516>(evt));
    }

    public void getCombatResultList(int turns, long leftTeamId, long rightTeamId)
    {
        Proto10101519 msg = new Proto10101519();
        msg.promot_turns = turns;
        msg.left_team_id = leftTeamId;
        msg.right_team_id = rightTeamId;
        con.sendMsg<Proto10101519>(msg);
    }

    private void rCombatResult(object evt)
    {
        if (ok(evt)) SendNotification("rPeakCombatResult", body<Proto50101519>(evt));
    }

    public void getMyRecord()
    {
        send(10101520);
    }

    private void rMyRecord(object evt)
    {
        if (ok(evt)) SendNotification("rPeakMyRecord", body<Proto50101520>(evt));
    }

    public void getWorthRank(int type)
    {
        Proto10101525 msg = new Proto10101525();
        msg.type = type;
        con.sendMsg<Proto10101525>(msg);
    }

    private void rWorthRank(object evt)
    {
        // Only worth_list is forwarded.
        if (ok(evt)) SendNotification("rPeakWorthRank", body<Proto50101525>(evt).worth_list);
    }
    #endregion

    #region 竞猜
    public void getBidList(int turns)
    {
        Proto10101526 msg = new Proto10101526();
        msg.promot_turns = turns;
        con.sendMsg<Proto10101526>(msg);
    }

    private void rBidList(object evt)
    {
        if (ok(evt)) SendNotification("rPeakBidList", body<Proto50101526>(evt));
    }

    public void bid(int turns, long teamId, int copper)
    {
        Proto10101527 msg = new Proto10101527();
        msg.promot_turns = turns;
        msg.team_id = teamId;
        msg.copper = copper;
        con.sendMsg<Proto10101527>(msg);
    }

    private void rBid(object evt)
    {
        if (!ok(evt)) return;
        OperateAlert.getInstance().show("下注成功");
        // The bid module is sent "menuOpen" with -1 after the success alert.
        SendNotification("menuOpen", new ModuleParam("peakVsBid", -1));
    }

    public void getMyBidInfo()
    {
        send(10101528);
    }

    private void rMyBidInfo(object evt)
    {
        // Only bet_list is forwarded.
        if (ok(evt)) SendNotification("rPeakMyBidInfo", body<Proto50101528>(evt).bet_list);
    }
    #endregion

    #region 比赛场景推送
    // 对战双方队员：顶部血条
    private void rFightInfo(object evt)
    {
        Proto80101502 msg = body<Proto80101502>(evt);
        if (PeakVsTopbar.instance == null)
            UICreate.create<PeakVsTopbar>(MainPanel.instance.gameObject, 0, GlobalVar.fullScreenHeight / 2 - 45);
        PeakVsTopbar.instance.setData(msg);
    }

    // 一场战斗结束：结果窗口
    private void rFightResult(object evt)
    {
        Proto80101503 msg = body<Proto80101503>(evt);
        // Stored before "menuOpen" so the data is in place when peakVsResult opens; result is also
        // copied out on its own.
        PeakVSData.combatResultData = msg;
        PeakVSData.result = msg.result;
        SendNotification("menuOpen", new ModuleParam("peakVsResult"));
    }

    // 淘汰赛状态：左上的状态面板
    private void rEliminateState(object evt)
    {
        Proto80101506 msg = body<Proto80101506>(evt);
        // Created on the first push and reused; the promotion panel below uses the same spot under
        // topLeft.
        if (PeakVsEliminatePanel.instance == null)
            UICreate.create<PeakVsEliminatePanel>(MainPanel.topLeft, 110, -330);
        PeakVsEliminatePanel.instance.setData(msg);
    }

    // 晋级赛状态
    private void rPromotState(object evt)
    {
        Proto80101507 msg = body<Proto80101507>(evt);
        if (PeakVsPromotPanel.instance == null)
            UICreate.create<PeakVsPromotPanel>(MainPanel.topLeft, 110, -330);
        PeakVsPromotPanel.instance.setData(msg);
    }

    // 匹配到对手：对战开始对话框
    private void rPair(object evt)
    {
        // A push without an error check; the pair is stored before the combat module opens.
        PeakVSData.pairData = body<Proto80101508>(evt);
        SendNotification("menuOpen", new ModuleParam("peakVsCombat"));
    }
    #endregion
}
