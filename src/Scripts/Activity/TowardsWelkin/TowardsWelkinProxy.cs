/*
 * Sits between the activity's windows and the server. Each s-method packs a request and sends it
 * over the "default" connection. Each listener registered in the constructor handles one reply or
 * push code: most check the error code, unpack the body into a typed proto, write the result into
 * TowardsWelkinVO's static fields, then send a notification that views react to. Attacker-queue
 * pushes also send "s_GetVotePanelInfo", so the vote data is asked for again after every queue
 * change. The attackId and defenceId lists are rebuilt on each message and used to set the flag on
 * matching players in the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 星辰大海活动
/// </summary>
public class TowardsWelkinProxy : Proxy
{
    /// <summary>
    /// Key the proxy is registered under in the PureMVC facade.
    /// </summary>
    public static string NAME = "TowardsWelkinProxy";

    /// <summary>
    /// The connection is taken once in the constructor; every request in this class goes through
    /// it.
    /// </summary>
    private IConnection con;
    /// <summary>
    /// Role ids from the latest attacker push, replaced on every push.
    /// </summary>
    private List<long> attackId;
    /// <summary>
    /// Role ids of the defenders from the latest vote-info reply, replaced on every reply.
    /// </summary>
    private List<long> defenceId;

    public TowardsWelkinProxy()
        : base(NAME)
    {
        con = ConnectionManager.getConnection("default");
        // Replies use the 504 series matching the 104 request codes (10401202 → 50401202); the 804
        // codes are server pushes with no request. The listeners are added here and never removed
        // in this class.
        MsgUtil.addEventListener("50401202", rEnterTowardsWelkin);
        MsgUtil.addEventListener("50401203", rGetQualify);
        MsgUtil.addEventListener("50401204", rGetVoteInfo);
        MsgUtil.addEventListener("50401205", rGetRankingInfo);
        MsgUtil.addEventListener("80401201", UpdateAttackerInfo);
        MsgUtil.addEventListener("80401202", UpdateMyStatue);
        MsgUtil.addEventListener("50401206", rAskWatch);
        MsgUtil.addEventListener("80401203", TimeNotices);
        MsgUtil.addEventListener("80401204", SuccessPrompt);
    }

    #region 星辰大海

    //请求进入星辰大海
    internal void sEnterTowardsWelkin()
    {
        BaseCmd baseCmd = new BaseCmd(10401202);
        con.sendMsg<BaseCmd>(baseCmd);
    }

    //返回进入星辰大海
    private void rEnterTowardsWelkin(object bc)
    {
        // The activity menu notification is sent before the error check, so it goes out even when
        // entry fails.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", -1, 2, null));
        // On success the info panel is created only when no instance exists, so entering again
        // does not stack a second panel.
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            //挑战者信息面板,收到挑战者推送时显示
            if (TowardsWelkinInfoPanel.instance == null)
                UICreate.createGameObject(DataUtils.getMainUIGo, 0, 0, 0).AddComponent<TowardsWelkinInfoPanel>().name = "TowardsWelkinInfoPanel";
        }
    }

    //请求活动是否开启、能否参加
    internal void sGetQualify()
    {
        con.sendMsg<BaseCmd>(new BaseCmd(10401203));
    }

    private void rGetQualify(object bc)
    {
        if (((ByteCode)bc).getErrorCode() != ErrorCode.SUCCESS)
            return;
        Proto50401203 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50401203)) as Proto50401203;
        // Only the value 1 counts as true; any other value sets the flag false.
        TowardsWelkinVO.isOpen = proto.is_open == 1;
        TowardsWelkinVO.isCanJoin = proto.is_qualify == 1;
        // Views read isOpen and isCanJoin after this notification, so both are set before it is
        // sent.
        AppFacade.getInstance().SendNotification("r_GetTowardsWelikinQulify");
    }

    //请求对玩家下注
    public void sVote(object bc)
    {
        // Expects keys "attacker", "whichSide" and "money". Convert accepts a boxed int, long or
        // numeric string, and a missing key gives 0.
        Hashtable hash = bc as Hashtable;
        Proto11402001 proto = new Proto11402001();
        proto.attacker = Convert.ToInt64(hash["attacker"]);
        proto.left_or_right = Convert.ToInt32(hash["whichSide"]);
        proto.stake = Convert.ToInt32(hash["money"]);
        con.sendMsg<Proto11402001>(proto);
    }

    /// <summary>
    /// 请求下注信息
    /// </summary>
    /// <param name="bc">id: 玩家id, 不下注传0; isClose: 为1时请求下注数额</param>
    public void sGetVoteInfo(object bc)
    {
        Proto10401204 proto = new Proto10401204();
        Hashtable hash = bc as Hashtable;
        // These are unboxing casts, so "id" must hold a boxed long and "isClose" a boxed int; a
        // boxed int under "id" throws InvalidCastException.
        proto.attacker = (long)hash["id"];
        proto.is_close = (int)hash["isClose"];
        con.sendMsg<Proto10401204>(proto);
    }

    private void rGetVoteInfo(object evt)
    {
        if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50401204 proto = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50401204)) as Proto50401204;
            // Rebuilds the whole VoteData from this reply; nothing from the previous data is
            // carried over.
            VoteData vData = new VoteData();
            vData.attackId = proto.attacker_id;
            vData.attackMoney = proto.attacker_stake;
            vData.defenceMoney = proto.defencer_stake;
            vData.myMoney = proto.self_stake;

            //攻击者数据
            UsData uData = new UsData();
            uData.roleId = proto.attacker_info.role_id;
            uData.kind = AnKind.USER;
            uData.nickname = proto.attacker_info.role_name;
            uData.career = proto.attacker_info.role_career;
            uData.category = "roles";
            uData.srcCid = AnUtil.getUserCId(uData.career, uData.gender);
            uData.attack = proto.attacker_info.role_force;
            uData.vipType = proto.attacker_info.vip_type;
            uData.lvl = proto.attacker_info.role_level; 
            EquipVO equipVo;
            // The appearance block may be absent. An item id of 0 means the slot is empty and is
            // skipped. Clothes and weapon go to equipList, the fashion pair to fashionList, keyed
            // by the same part constants.
            if (proto.attacker_shape != null)
            {
                if (proto.attacker_shape.clothes != 0)
                {
                    equipVo = new EquipVO();
                    // getInstanceEquipVo gets the fresh instance and the item id as text, and its
                    // return value replaces equipVo.
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.attacker_shape.clothes.ToString());
                    uData.equipList.Add(ToolUtil.PART_CLOTH, equipVo);
                }
                if (proto.attacker_shape.weapon != 0)
                {
                    equipVo = new EquipVO();
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.attacker_shape.weapon.ToString());
                    uData.equipList.Add(ToolUtil.PART_WEAPON, equipVo);
                }
                if (proto.attacker_shape.fashion_clothes != 0)
                {
                    equipVo = new EquipVO();
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.attacker_shape.fashion_clothes.ToString());
                    uData.fashionList.Add(ToolUtil.PART_CLOTH, equipVo);
                }
                if (proto.attacker_shape.fashion_weapon != 0)
                {
                    equipVo = new EquipVO();
                    equipVo = equipVo.getInstanceEquipVo(equipVo, proto.attacker_shape.fashion_weapon.ToString());
                    uData.fashionList.Add(ToolUtil.PART_WEAPON, equipVo);
                }
            }
            vData.attackData = uData;

            //防守者数据
            vData.defenceDataList = new List<UsData>();
            // Replaced rather than cleared, so it holds only the defenders from this reply.
            defenceId = new List<long>();
            int defenceCount = proto.defencer_info_list.Count;
            for (int i = 0; i < defenceCount; ++i)
            {
                uData = new UsData();
                uData.roleId = proto.defencer_info_list[i].role_id;
                defenceId.Add(proto.defencer_info_list[i].role_id);
                uData.category = "roles";
                uData.nickname = proto.defencer_info_list[i].role_name;
                uData.career = proto.defencer_info_list[i].role_career;
                uData.srcCid = AnUtil.getUserCId(uData.career, uData.gender);
                uData.attack = proto.defencer_info_list[i].role_force;
                uData.lvl = proto.defencer_info_list[i].role_level;
                vData.defenceDataList.Add(uData);
            }
            //标记手动挑战的人物
            foreach (ThingPlayer thingPlayer in ThingUtil.playerDic().Values)
            {
                // Scene players who are current defenders get flag 1. Players not in the list keep
                // whatever flag they had.
                if (defenceId.Contains(thingPlayer.data.roleId))
                    thingPlayer.data.flag = 1;
            }

            // Any nonzero value counts as true.
            vData.isCanVote = proto.bet_flag == 0 ? false : true;
            vData.isCanWatch = proto.watch_flag == 0 ? false : true;
            vData.state = proto.state;
            vData.attackIdList = proto.attacker_id_list;
            vData.leftTime = proto.time_left;
            // Both static fields are written before the notification, so the vote panel reads the
            // new data.
            TowardsWelkinVO.data = vData;
            TowardsWelkinVO.voteCount = proto.curr_defencer_num;
            AppFacade.getInstance().SendNotification("r_GetVotePanelInfo");
        }
        else //请求失败
        {
            // On failure the activity window is opened anyway, without storing any vote data.
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, 2, null));
        }
    }

    //更新攻击者信息; 
    private void UpdateAttackerInfo(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401201 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401201)) as Proto80401201;
            int count = proto.attackers.Count;
            // The list is replaced on every push, so it mirrors the server's queue in order.
            TowardsWelkinVO.attackInfoList = new List<AttackInfo>();
            attackId = new List<long>();
            AttackInfo attackInfo;
            for (int i = 0; i < count; ++i)
            {
                attackInfo = new AttackInfo();
                attackInfo.order = proto.attackers[i].order;
                attackInfo.id = proto.attackers[i].role_id;
                attackId.Add(proto.attackers[i].role_id);
                attackInfo.name = proto.attackers[i].role_name;
                attackInfo.state = proto.attackers[i].status;
                if (attackInfo.id == PlayerData.getInstance().data.roleId)
                    PlayerData.getInstance().data.flag = 1;
                else if (i == 0)
                    PlayerData.getInstance().data.flag = 2;
                TowardsWelkinVO.attackInfoList.Add(attackInfo);
            }
            TowardsWelkinVO.defenceCount = proto.defencer_num;
            // The panel is refreshed only if it exists; Unity's object bool test is false for
            // destroyed objects too.
            if (TowardsWelkinInfoPanel.instance)
                TowardsWelkinInfoPanel.instance.UpdateInfo();

            TowardsWelkinVO.isFighting = false;
            // isFighting is true as soon as any attacker has status 2.
            for (int i = 0; i < count; ++i)
            {
                if(proto.attackers[i].status == 2)
                {
                    TowardsWelkinVO.isFighting = true;
                    break;
                }
            }
            //标记手动挑战的人物
            foreach (ThingPlayer thingPlayer in ThingUtil.playerDic().Values)
            {
                // Attackers in the scene get flag 0. This overrides a defender mark of 1 if the
                // same role is in both lists.
                if (attackId.Contains(thingPlayer.data.roleId))
                    thingPlayer.data.flag = 0;
            }

            Hashtable hash = new Hashtable();
            // 0L keeps the value a boxed long, which sGetVoteInfo's cast needs; id 0 means no vote
            // is placed.
            hash["id"] = 0L;
            hash["isClose"] = 1;
            AppFacade.getInstance().SendNotification("s_GetVotePanelInfo", hash);
        }
    }

    /// <summary>
    /// 请求玩家排名信息
    /// </summary>
    internal void sGetRankingInfo()
    {
        BaseCmd baseCmd = new BaseCmd(10401205);
        con.sendMsg<BaseCmd>(baseCmd);
    }

    private void rGetRankingInfo(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto50401205 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto50401205)) as Proto50401205;
            int count = proto.rank_info.Count;
            // Stored as List<object> because the rank window passes it straight to
            // DragList.setListData.
            TowardsWelkinVO.rankingData = new List<object>();
            for (int i = 0; i < count; ++i)
            {
                ProtoCQRank rankInfo = proto.rank_info[i];
                RankingData rankingData = new RankingData();
                rankingData.rank = rankInfo.rank;
                rankingData.id = rankInfo.role_id;
                rankingData.name = rankInfo.role_name;
                rankingData.score = rankInfo.score;
                rankingData.time = rankInfo.fight_time;
                TowardsWelkinVO.rankingData.Add(rankingData);
                // myRank is set only when a row's rank equals self_rank; otherwise it keeps its
                // previous value.
                if (rankingData.rank == proto.self_rank)
                {
                    TowardsWelkinVO.myRank = rankingData;
                }
            }
            AppFacade.getInstance().SendNotification("r_GetWelkinRankInfo");
        }
    }

    /// <summary>
    /// 更新自己挑战时的状态
    /// </summary>
    private void UpdateMyStatue(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401202 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401202)) as Proto80401202;
            TowardsWelkinVO.myStatue = proto.state;
            FubenTypeVo vo = new FubenTypeVo();
            // State 2 uses exit state 6 and opens both the activity window and the rank window.
            // Any other state uses exit state 5 and opens nothing. Both send the same
            // "fubenButton" notification afterwards.
            if (TowardsWelkinVO.myStatue == 2)
            {
                vo.fubenExitState = 6;
                vo.showFuBenPanelIndex = 1;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, 2, null));
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinRankWin", 0, 2, null));
            }
            else
            {
                vo.fubenExitState = 5;
                vo.showFuBenPanelIndex = 1;
            }
            AppFacade.getInstance().SendNotification("fubenButton", vo);
        }
    }

    /// <summary>
    /// 索取围观
    /// </summary>
    /// <param name="bc">个人ID传{-1}, 查看别人传别人id; type: 1自己前往  2拉人前往</param>
    public void SAskWatch(object bc)
    {
        Proto10401206 proto = new Proto10401206();
        Hashtable hash = bc as Hashtable;
        // Same unboxing rule as sGetVoteInfo: "id" must be a boxed long and "type" a boxed int.
        proto.target_id = (long)hash["id"];
        proto.type = (int)hash["type"];
        con.sendMsg<Proto10401206>(proto);
    }

    private void rAskWatch(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
        }
    }

    /// <summary>
    /// 开赛时间、投注时间提示
    /// </summary>
    private void TimeNotices(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401203 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401203)) as Proto80401203;
            // The notice type is stored in obj_id and the time in obj_value; a new pair replaces
            // the old one on each push.
            TowardsWelkinVO.timeNotices = new ProtoPairObj();
            TowardsWelkinVO.timeNotices.obj_id = proto.type;
            TowardsWelkinVO.timeNotices.obj_value = proto.time;
            AppFacade.getInstance().SendNotification("TWTimeNotices");
        }
    }

    /// <summary>
    /// 成功提示
    /// </summary>
    private void SuccessPrompt(object bc)
    {
        if (((ByteCode)bc).getErrorCode() == ErrorCode.SUCCESS)
        {
            Proto80401204 proto = MsgUtil.unSerialize(((ByteCode)bc).getBody(), typeof(Proto80401204)) as Proto80401204;
            // Only types 1 to 4 are handled; any other type shows nothing.
            switch (proto.type)
            {
                case 1:
                    AppFacade.getInstance().SendNotification("CantOpenActivity");
                    break;
                case 2:
                    TWEndWindow.getInstance().show();
                    break;
                case 3://成功挑战返回
                    // The attacker id chooses between two sets of texts, for the local player or
                    // for someone else. A value of 0 shows the first-win text, and any other value
                    // shows the failure text.
                    if(proto.attacker_id == PlayerData.getInstance().data.roleId)
                    {
                        if (proto.value == 0)
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106906), null, "", null, 0, true, 30, 340, 220);//"恭喜您获得了星辰大海活动首胜。"
                        else
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106907), null, "", null, 0, true, 30, 340, 220);//"很遗憾，您的星辰大海挑战失败。"
                    }
                    else
                    {
                        if (proto.value == 0)
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106908), null, "", null, 0, true, 30, 340, 220);//"您的玩家获得了星辰大海活动首胜。"
                        else
                            MyAlert.getInstance().showWindow(LanUtil.getValue(106909), null, "", null, 0, true, 30, 340, 220);//"您的玩家在星辰大海中的挑战失败了。"
                    }
                    break;
                case 4://获胜返回	PROTO_50104204	提示“恭喜你获得#s1分”
                    // proto.value is formatted into the text's placeholder as the points gained.
                    MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(106910), proto.value), null, "", null, 0, false, 30, 478, 277);
                    break;
            }
        }
    }
    #endregion
}
