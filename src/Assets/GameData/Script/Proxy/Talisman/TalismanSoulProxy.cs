using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 法宝器魂:法宝列表、激活、升品、佩戴/卸下
/// </summary>
public class TalismanSoulProxy : Proxy
{
    public static string NAME = "TalismanSoulProxy";
    private IConnection con;

    public TalismanSoulProxy() : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("51401501", rGetTalismanInfo);
        MsgUtil.addEventListener("51401502", rActivityTalisman);
        MsgUtil.addEventListener("51401504", rSoulTalisman);
        MsgUtil.addEventListener("51401505", rChangeTalisman);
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

    public void sSoulTailsman(object body)
    {
        Hashtable param = body as Hashtable;
        Proto11401504 msg = new Proto11401504();
        msg.id = (int)param["id"];
        msg.auto_use = (bool)param["autoUse"] ? 1 : 0;
        con.sendMsg(msg);
    }

    public void sChangeTalisman(object body)
    {
        Hashtable param = body as Hashtable;
        Proto11401505 msg = new Proto11401505();
        msg.id = (int)param["id"];
        msg.type = (bool)param["isPut"] ? 1 : 0;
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
            list.Add(TalismanData.ToVo(p, false));
        SendNotification("rGetTalismanSoulInfo", list);
    }

    private void rActivityTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401502 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401502)) as Proto51401502;
        SendNotification("rActivityTalismanSoul", TalismanData.ToVo(msg.talisman, false));
    }

    private void rSoulTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401504 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401504)) as Proto51401504;
        Hashtable hash = new Hashtable();
        hash["id"] = msg.talisman.id;
        hash["qualityLvl"] = msg.talisman.quality_lvl;
        hash["qualityGrade"] = msg.talisman.quality_grade;
        hash["qualityStar"] = msg.talisman.quality_star;
        hash["qualityValue"] = msg.talisman.quality_value;
        hash["skillId"] = JsonUtil.getInt(TalismanData.getConfig(), msg.talisman.id + ".skillId");
        hash["skillLvl"] = msg.talisman.skill_lvl;
        SendNotification("rSoulTalisman", hash);
    }

    // 佩戴/卸下:两个法宝窗口都按佩戴中的是否为当前法宝改按钮
    private void rChangeTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401505 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401505)) as Proto51401505;
        PlayerData.getInstance().data.talismanId = msg.wear_id;
        SendNotification("rChangeTalisman", msg.wear_id != 0);
    }
}
