/*
 * Sends setting-related requests on the "default" connection. Replies arrive through MsgUtil
 * listeners registered in the constructor and are turned into notifications for SettingMediator. A
 * reply with a nonzero error code is dropped with no notification. The announcement reply is
 * repacked into a Hashtable, and the settings reply is stored in the SettingData singleton before
 * its notification goes out. Hooking and edit requests have no reply listener here.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 设置:公告(内容、奖励领取),挂机设置发给服务器,系统设置(声音、画质、屏蔽项)存在服务器
/// </summary>
public class SettingProxy : Proxy
{
	public new const string NAME = "SettingProxy";
	IConnection con;

	public SettingProxy() : base(NAME)
	{
		// getConnection creates an unconnected SocketConnection when none exists, so this proxy
		// can be built before the client connects.
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100011", rGetAnnouncement);
		MsgUtil.addEventListener("50100012", rGetAnnounceReward);
		MsgUtil.addEventListener("50100014", rSettingInfo);
	}

	public void sGetAnnouncement()
	{
		con.sendMsg(new BaseCmd(10100011));
	}

	// 公告:标题、内容各行、奖励物品、奖励状态(0 已领,1 可领,其他 不可领)
	private void rGetAnnouncement(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100011 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100011)) as Proto50100011;
		Hashtable data = new Hashtable();
		// A missing title becomes an empty string, so the view always gets a string.
		data["title"] = msg.title ?? "";
		data["content"] = new List<string>(msg.content);
		// An empty goods list is stored as null, so receivers must test for null rather than for
		// zero items; hasReward follows the comment above (0 claimed, 1 claimable).
		data["goods"] = msg.goods.Count > 0 ? new List<ProtoItem>(msg.goods) : null;
		data["hasReward"] = msg.has_reward;
		SendNotification("rGetAnnouncement", data);
	}

	public void sGetAnnounceReward()
	{
		con.sendMsg(new BaseCmd(10100012));
	}

	private void rGetAnnounceReward(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification("rGetAnnounceReward");
	}

	public void sSettingInfo()
	{
		con.sendMsg(new BaseCmd(10100014));
	}

	private void rSettingInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50100014 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100014)) as Proto50100014;
		// Stored before notifying, because rGetPerformaceSet carries no body and the window's
		// handler takes no arguments.
		SettingData.getInstance().VoData = msg.setting;
		SendNotification("rGetPerformaceSet");
	}

	public void sEditSetting(SettingVO vo)
	{
		Proto10100015 msg = new Proto10100015();
		msg.setting = vo;
		con.sendMsg(msg);
	}

	public void sHookingData()
	{
		Proto10100013 msg = new Proto10100013();
		// AddRange appends to the message's lists, copying the current HookUtil values at send
		// time.
		msg.life_and_magic.AddRange(HookUtil.lifeAndMagic);
		msg.auto_use_drug = HookUtil.autoUseDrug;
		msg.auto_buy_drug = HookUtil.autoBuyDrug;
		msg.auto_revive = HookUtil.autoRevive;
		msg.auto_avoid_boss = HookUtil.autoAvoidBoss;
		msg.auto_use_scroll.AddRange(HookUtil.autoUseScroll);
		msg.transfer_hp.AddRange(HookUtil.transferHp);
		msg.auto_pick_up = HookUtil.autoPickUp;
		con.sendMsg(msg);
	}
}
