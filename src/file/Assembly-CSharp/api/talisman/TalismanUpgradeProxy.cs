using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 法宝升级:法宝列表、激活、强化(佩戴/卸下走TalismanSoulProxy)
/// </summary>
public class TalismanUpgradeProxy : Proxy
{
    public static string NAME = "TalismanUpgradeProxy";
    private IConnection con;

    public TalismanUpgradeProxy() : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51401501", rGetTalismanInfo);
        MsgUtil.addEventListener("51401502", rActivityTalisman);
        MsgUtil.addEventListener("51401503", rUpgradeTalisman);
    }

    public void sGetTalismanInfo()
    {
        con.sendMsg(new BaseCmd(11401501));
    }

    public void sActivityTalisman(int id)
    {
        Proto11401502 msg = new Proto11401502();
        msg.id = id;
        con.sendMsg(msg);
    }

    public void sUpgradeTalisman(object body)
    {
        Hashtable param = body as Hashtable;
        Proto11401503 msg = new Proto11401503();
        msg.id = (int)param["id"];
        msg.auto_use = (bool)param["autoUse"] ? 1 : 0;
        con.sendMsg(msg);
    }

    private void rGetTalismanInfo(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401501 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401501)) as Proto51401501;
        PlayerData.getInstance().data.talismanId = msg.wear_id;
        List<object> list = new List<object>();
        foreach (ProtoTalisman p in msg.talisman_list)
            list.Add(TalismanData.ToVo(p, true));
        SendNotification("rGetTalismanUpgradeInfo", list);
    }

    private void rActivityTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401502 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401502)) as Proto51401502;
        SendNotification("rActivityTalismanUpgrade", TalismanData.ToVo(msg.talisman, true));
    }

    private void rUpgradeTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401503 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401503)) as Proto51401503;
        Hashtable hash = new Hashtable();
        hash["id"] = msg.talisman.id;
        hash["rankLvl"] = msg.talisman.rank_lvl;
        hash["rankGrade"] = msg.talisman.rank_grade;
        hash["rankStar"] = msg.talisman.rank_star;
        hash["rankValue"] = msg.talisman.rank_value;
        SendNotification("rUpgradeTalisman", hash);
    }
}
