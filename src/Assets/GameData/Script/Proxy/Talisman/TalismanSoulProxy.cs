/*
 * Sends talisman requests over the default connection and turns each successful reply into
 * notifications. The list and activation replies are each converted twice by TalismanData.ToVo:
 * once with true for the upgrade window and once with false for the soul window. Upgrade and soul
 * replies are flattened into Hashtables. The list reply and the wear/remove reply also store
 * wear_id as talismanId on the player's RoleData. Replies with a non-zero error code are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 法宝:法宝列表、激活、强化、升品、佩戴/卸下。列表与激活的回包两个法宝窗口(升级、器魂)各得一份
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
        MsgUtil.addEventListener("51401503", rUpgradeTalisman);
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

    public void sUpgradeTalisman(object body)
    {
        // param must hold an int id and a bool autoUse. The direct unboxing casts throw if a key
        // is missing or its type differs, for example a boxed long id.
        Hashtable param = body as Hashtable;
        Proto11401503 msg = new Proto11401503();
        msg.id = (int)param["id"];
        // autoUse true is sent as 1, false as 0.
        msg.auto_use = (bool)param["autoUse"] ? 1 : 0;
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
        // isPut true is sent as type 1, false as 0.
        msg.type = (bool)param["isPut"] ? 1 : 0;
        con.sendMsg(msg);
    }

    private void rGetTalismanInfo(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401501 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401501)) as Proto51401501;
        // The wear id is stored before the notifications go out, so handlers already see the new
        // value.
        PlayerData.getInstance().data.talismanId = msg.wear_id;
        List<object> upgradeList = new List<object>();
        List<object> soulList = new List<object>();
        // Both lists keep the server's order and hold one entry per talisman.
        foreach (ProtoTalisman p in msg.talisman_list)
        {
            upgradeList.Add(TalismanData.ToVo(p, true));
            soulList.Add(TalismanData.ToVo(p, false));
        }
        SendNotification("rGetTalismanUpgradeInfo", upgradeList);
        SendNotification("rGetTalismanSoulInfo", soulList);
    }

    private void rActivityTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401502 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401502)) as Proto51401502;
        SendNotification("rActivityTalismanUpgrade", TalismanData.ToVo(msg.talisman, true));
        SendNotification("rActivityTalismanSoul", TalismanData.ToVo(msg.talisman, false));
    }

    private void rUpgradeTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        ProtoTalisman p = (MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401503)) as Proto51401503).talisman;
        Hashtable hash = new Hashtable();
        // Only the id and the rank fields are copied out of the reply.
        hash["id"] = p.id;
        hash["rankLvl"] = p.rank_lvl;
        hash["rankGrade"] = p.rank_grade;
        hash["rankStar"] = p.rank_star;
        hash["rankValue"] = p.rank_value;
        SendNotification("rUpgradeTalisman", hash);
    }

    private void rSoulTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        ProtoTalisman p = (MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401504)) as Proto51401504).talisman;
        Hashtable hash = new Hashtable();
        hash["id"] = p.id;
        hash["qualityLvl"] = p.quality_lvl;
        hash["qualityGrade"] = p.quality_grade;
        hash["qualityStar"] = p.quality_star;
        hash["qualityValue"] = p.quality_value;
        // The skill id is not in the reply and is read from the talisman config at path
        // "<id>.skillId". For example, id 3 reads "3.skillId".
        hash["skillId"] = JsonUtil.getInt(TalismanData.getConfig(), p.id + ".skillId");
        hash["skillLvl"] = p.skill_lvl;
        SendNotification("rSoulTalisman", hash);
    }

    // 佩戴/卸下:两个法宝窗口都按有没有佩戴改按钮
    private void rChangeTalisman(object bc)
    {
        ByteCode byteCode = bc as ByteCode;
        if (byteCode.getErrorCode() != 0)
            return;
        Proto51401505 msg = MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto51401505)) as Proto51401505;
        PlayerData.getInstance().data.talismanId = msg.wear_id;
        // The body is true while something is worn (wear_id not 0) and false once nothing is worn.
        SendNotification("rChangeTalisman", msg.wear_id != 0);
    }
}
