/*
 * Sends skill requests over the "default" connection and handles three incoming message codes,
 * whose listeners are registered in the constructor. A reply is processed only when its error code
 * is 0. It is then deserialized, its data is written into the static SkillDataCenter, and the
 * change is announced as a PureMVC notification, which SkillMediator forwards to the window. The
 * skill-list reply also rebuilds a SkillListVO for each skill from SkillConfig, and it may pop up
 * a tip for a newly unlocked passive skill.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class SkillProxy : Proxy
{
    public new static string NAME = "SkillProxy";
    private IConnection con;

    public SkillProxy()
        :base(SkillProxy.NAME)
    {
        // The connection is fetched once here, and every send method reuses it.
        con = ConnectionManager.getConnection("default");
        MsgUtil.addEventListener("50400701", rSkillList);
        MsgUtil.addEventListener("50400702", rSchemeList);
        MsgUtil.addEventListener("50400711", rSkillUpgrade);
    }

    public void sSkillList()
    {
        BaseCmd cmd = new BaseCmd(10400701);
        con.sendMsg(cmd);
    }

    //技能列表返回
    private void rSkillList(object bc)
    {
        // With a nonzero error code nothing is updated and no notification goes out, so the window
        // keeps showing its previous data.
        if ((bc as ByteCode).getErrorCode() == 0)
        {
            Proto50400701 protos = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50400701)) as Proto50400701;
            //有刚解锁的被动技能则弹出技能说明
            for (int i = 0; i < protos.skill_list.Count; i++)
            {
                // This runs before SkillDataCenter.Reset, so skillData still holds the previous
                // list and a skill missing from it counts as newly unlocked. The tip appears only
                // when more than four skills were already known, and only for the first matching
                // passive skill because of the break.
                if (!SkillDataCenter.skillData.ContainsKey(protos.skill_list[i].skill_id) && SkillUtil.isPassive(protos.skill_list[i].skill_id) && SkillDataCenter.skillData.Keys.Count > 4)
                {
                    SkillTipsPopup.show(protos.skill_list[i].skill_id);
                    break;
                }
            }
            SkillDataCenter.Reset();
            SkillDataCenter.savvy = protos.savvy;
            SkillDataCenter.UpdateSchemeSkill(protos.scheme_skill_list);
            // The icon panel may not exist yet, so it is updated only when an instance is present.
            if (SkillIconPanel.getInstance() != null) SkillIconPanel.getInstance().setSkillData(SkillDataCenter.skillIDList);
            //更新技能列表
            SkillListVO vo;
            ProtoSkill proto;
            List<object> list;
            int len = protos.skill_list.Count;
            object data;
            for (int i = 0; i < len; i++)
            {
                proto = protos.skill_list[i];
                data = JsonUtil.getMiniObject(SkillConfig.getConfig(), proto.skill_id.ToString());

                vo = new SkillListVO();
                vo.skillID = proto.skill_id;
                vo.skillLvl = proto.skill_level;
                // The config "magic" array has one entry per level, so its length is the level
                // cap; without the array, maxLvl keeps its default.
                list = JsonUtil.getMiniObject(data, "magic") as List<object>;
                if (list != null)
                    vo.maxLvl = list.Count;
                // The MP cost is read at index level-1; for example, level 3 reads "magic.2".
                vo.mp = JsonUtil.getInt(data, "magic." + (vo.skillLvl - 1));
                SkillDataCenter.UpdateMp(vo.mp);
                // The configured distance is multiplied by MapConfig.cellWidth; for example, 3
                // with a cell width of 40 gives 120.
                vo.attackDistance = JsonUtil.getInt(data, "distance") * MapConfig.cellWidth;
                SkillDataCenter.skillData[vo.skillID] = vo;
            }

            // Sent only after every entry is written, so the window reads a complete
            // SkillDataCenter.
            SendNotification("rSkillList");
        }
    }

    //发送修改技能方案
    public void sSchemeList(int index)
    {
        Proto10400702 proto = new Proto10400702();
        proto.scheme = index;
        con.sendMsg(proto);
    }

    //技能方案返回
    private void rSchemeList(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == 0)
        {
            Proto50400702 protos = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50400702)) as Proto50400702;
            // checkSkill runs before UpdateSchemeSkill so that it can compare the incoming slots
            // against the current skillIDList.
            SkillTipsPopup.checkSkill(protos.skill_list);
            SkillDataCenter.UpdateSchemeSkill(protos.skill_list);
            SendNotification("updateSkillScheme");
        }
    }

    //替换技能
    public void sChangeScheme(Hashtable data)
    {
        Proto10400704 proto = new Proto10400704();
        // Both Hashtable values must be boxed ints; a missing key yields null and the cast throws.
        proto.index = (int)data["index"] + 1;  //当为0时代表激活方格  全局创建时后面的index都要加1
        proto.skill_id = (int)data["skillID"];
        proto.scheme = 1;
        con.sendMsg(proto);
    }

    //改变被动栏技能位置
    public void sChangePos(Hashtable data)
    {
        Proto10400707 proto = new Proto10400707();
        // Both positions get the same one-step shift; for example, UI slots 0 and 2 are sent as 1
        // and 3.
        proto.index_1 = (int)data["index1"] + 1;
        proto.index_2 = (int)data["index2"] + 1;
        con.sendMsg(proto);
    }
    
    //升级技能
    public void sSkillUpgrade(int skillId)
    {
        Proto10400711 proto = new Proto10400711();
        proto.skill_id = skillId;
        con.sendMsg(proto);
    }

    //升级技能返回
    public void rSkillUpgrade(object bc)
    {
        if ((bc as ByteCode).getErrorCode() == 0)
        {
            Proto50400711 protos = MsgUtil.unSerialize((bc as ByteCode).getBody(), typeof(Proto50400711)) as Proto50400711;
            SkillDataCenter.savvy = protos.savvy;
            SkillDataCenter.UpgradeSkill(protos.skill_id, protos.skill_level);
            // The skill id travels as the notification body, which SkillMediator unboxes with an
            // (int) cast.
            SendNotification("rSkillUpgrade", protos.skill_id);
        }
    }
} 
