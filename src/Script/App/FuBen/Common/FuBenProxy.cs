/*
 * Handles dungeon and scene traffic on the "default" connection. Public s… methods build and send
 * request protos, and the constructor registers r… handlers for replies and server pushes.
 * Handlers decode with body<T>; many first check ok() and drop errors silently, while push
 * handlers decode without a check. Results reach the UI as notifications or through direct calls
 * to static panel and window instances, which are created on demand. Shared state lives outside
 * the class: PlayerData's sceneId (written by rEnterScene, read by FuBenUtil), the remaining
 * counts in the "fuben" config entries, and statics on FubenBuyWindow and PlayerDeadWindow3.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 副本：进出副本（BOSS 之家的信息面板）、换场景（传送、出口）、副本信息与倒计时、结算与翻牌、斩妖副本、副本次数、复活、剧情副本
/// </summary>
public class FuBenProxy : Proxy
{
	public static string NAME = "FuBenProxy";
	IConnection con;

	// 场景类型 -> 它的副本信息面板（诛仙、斩妖、镇魔等用 ZhuXianInfoPanel）
	private static readonly Dictionary<string, Type> infoPanels = new Dictionary<string, Type>
	{
		{ "taiXu", typeof(TaiXuInfoPanel) },
		{ "beiJi", typeof(BeiJiInfoPanel) },
		{ "exp", typeof(ExpInfoPanel) },
		{ "aiFuBen", typeof(AIFubenInfoPanel) },
		{ "fourXiang", typeof(FourXiangInfoPanel) },
		{ "couple", typeof(CoupleInfoPanel) },
		{ "spiritBeast", typeof(SpiritBeastInfoPanel) },
		{ "dragonDen", typeof(DragonDenInfoPanel) },
	};

	public FuBenProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("80400901", rEnterScene);
		MsgUtil.addEventListener("50400903", rFubenInfo);
		MsgUtil.addEventListener("80400915", rFubenState);
		MsgUtil.addEventListener("80400902", rMonsterUpdate);
		MsgUtil.addEventListener("80400903", rReliveUpdate);
		MsgUtil.addEventListener("80400906", rFubenOver);
		MsgUtil.addEventListener("50400910", rTurnCard);
		MsgUtil.addEventListener("50400918", rFubenList);
		MsgUtil.addEventListener("50400904", rFubenChapter);
		MsgUtil.addEventListener("50400909", rFubenZhanyao);
		MsgUtil.addEventListener("50400933", rZhayaoAwardInfo);
		MsgUtil.addEventListener("50400905", rFubenTime);
		MsgUtil.addEventListener("50400908", rFubenAddTimes);
		MsgUtil.addEventListener("50400911", rBuyFubenTime);
		MsgUtil.addEventListener("80400914", rDramaFubenWave);
		MsgUtil.addEventListener("50400916", rFubenReveiveInfo);
		MsgUtil.addEventListener("80200107", rPlayerDead);
		MsgUtil.addEventListener("50200107", rPlayerRevive);
		MsgUtil.addEventListener("80401102", rKilled);
		MsgUtil.addEventListener("80400232", rDeadDrop);
	}

	/// <summary>
	/// Casting evt to ByteCode throws for other types, and the as-cast yields null when the decoded
	/// object is not a T. The error code is not checked here.
	/// </summary>
	private static T body<T>(object evt) where T : class
	{
		return MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(T)) as T;
	}

	/// <summary>
	/// Zero is the only success code.
	/// </summary>
	private static bool ok(object evt)
	{
		return ((ByteCode)evt).getErrorCode() == 0;
	}

	#region 进出副本
	public void sExchallengeFuben(List<int> data)
	{
		Proto10400902 msg = new Proto10400902();
		// Fewer than three entries throws ArgumentOutOfRangeException before anything is sent.
		msg.fuben_id = data[0];
		msg.piece = data[1];
		msg.chapter = data[2];
		con.sendMsg<Proto10400902>(msg);
	}

	public void sFubenExit()
	{
		// A bare command id with no payload; sFubenPause, sFubenStart, sFubenList and
		// sFubenChapter send the same way.
		con.sendMsg<BaseCmd>(new BaseCmd(10400901));
	}

	// 传送到场景里的点（地图的传送、右上的传送图标）
	public void sTransferToSpecialPosition(BaseVo vo)
	{
		Proto10400118 msg = new Proto10400118();
		msg.scene_id = vo.sceneId;
		msg.pixel_x = vo.posX;
		msg.pixel_y = vo.posY;
		con.sendMsg<Proto10400118>(msg);
	}

	// 新手传送（新手传送窗口、活动的回城）
	public void sTransferNewBie(BaseVo vo)
	{
		Proto10400119 msg = new Proto10400119();
		msg.scene_id = vo.sceneId;
		msg.pixel_x = vo.posX;
		msg.pixel_y = vo.posY;
		con.sendMsg<Proto10400119>(msg);
	}

	// 走进出口：去出口通往的场景
	public void sSceneChange(int sceneId)
	{
		Proto10400120 msg = new Proto10400120();
		msg.scene_id = sceneId;
		con.sendMsg<Proto10400120>(msg);
	}

	// 进入场景（进出副本、传送、出口）：角色站到新场景的点，场景的物件换成新场景的，主界面的图标跟着场景；离开副本时副本的信息面板也去掉
	private void rEnterScene(object evt)
	{
		Proto80400901 msg = body<Proto80400901>(evt);
		// Stored first because isFuben and isBossHome below read the current scene from
		// PlayerData; moving this line down would make them judge the previous scene.
		PlayerData.getInstance().data.sceneId = msg.scene_id;
		// Any auto path and movement begun in the previous scene are stopped before the character
		// is placed at the received pixel position.
		GlobalVar.player.cancelAutoPath();
		GlobalVar.player.stopMove();
		GlobalVar.player.setTitlePoint(msg.pixel_x, msg.pixel_y);
		ThingUtil.enterScene(msg.scene_id);
		if (TopRightPanel.instance != null)
			TopRightPanel.instance.showMenu(TopRightPanel.instance.canShowIcon());
		// The failed flag is cleared on every scene entry, dungeon or not.
		FuBenUtil.isfail = false;
		if (!FuBenUtil.isFuben())
		{
			if (ZhuXianInfoPanel.instance != null)
				UnityEngine.Object.Destroy(ZhuXianInfoPanel.instance.gameObject);
			// FindObjectOfType returns a single active panel, so at most one FubenInfoPanel is
			// destroyed per scene entry.
			FubenInfoPanel kin = UnityEngine.Object.FindObjectOfType<FubenInfoPanel>();
			if (kin != null)
				UnityEngine.Object.Destroy(kin.gameObject);
		}
		// BOSS 之家里任务栏换成 BOSS 信息面板，离开时换回
		if (FuBenUtil.isBossHome())
		{
			// Created only when missing, so moving between boss-home scenes keeps one panel.
			if (BossInfoPanel.instance == null)
				UICreate.create<BossInfoPanel>(DataUtils.getMainUIGo);
		}
		else if (BossInfoPanel.instance != null)
		{
			// The three views are switched off and the panel is cleaned before its GameObject is
			// destroyed.
			BossInfoPanel.instance.GetTask(false);
			BossInfoPanel.instance.GetPeople(false);
			BossInfoPanel.instance.GetTeam(false);
			BossInfoPanel.instance.Clean();
			UnityEngine.Object.Destroy(BossInfoPanel.instance.gameObject);
		}
		// Entering a dungeon always starts in state 2 (running), never paused; any other scene
		// gets 0.
		fubenState(FuBenUtil.isFuben() ? 2 : 0);
		// Sent last, after the scene, icons and panels have been updated.
		SendNotification("rSceneChanged", msg.scene_id);
	}

	// 副本的状态（0 不在副本 1 暂停 2 进行中）：右上的暂停、退出按钮，暂停时信息面板的倒计时停下；不在副本时任务栏回到第一页
	private static void fubenState(int state)
	{
		// Without the top-right panel nothing happens, including the task panel reset for state 0.
		if (TopRightPanel.instance == null)
			return;
		FubenTypeVo vo = new FubenTypeVo();
		vo.fubenExitState = state;
		TopRightPanel.instance.fubenExitState(vo);
		if (state == 0 && TaskAndTeamPanel.instance != null)
			TaskAndTeamPanel.instance.switchToFuben(vo);
	}

	public void sFubenPause()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10400915));
	}

	public void sFubenStart()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10400917));
	}

	private void rFubenState(object evt)
	{
		// The pushed state is passed through unchanged, for example 1 for paused.
		fubenState(body<Proto80400915>(evt).state);
	}
	#endregion

	#region 副本信息
	// 副本信息：当前场景的信息面板显示它（没有时建），其余副本只有倒计时
	private void rFubenInfo(object evt)
	{
		Proto50400903 msg = body<Proto50400903>(evt);
		Type type;
		// Reads "<sceneId>.type" from the scene config; for example, "exp" selects ExpInfoPanel. A
		// null type becomes "" because TryGetValue throws on a null key. Mapped types get only the
		// countdown and return. Every other scene falls through to ZhuXianInfoPanel with the whole
		// message.
		if (infoPanels.TryGetValue(JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".type") ?? "", out type))
		{
			FubenInfoPanel panel = UnityEngine.Object.FindObjectOfType(type) as FubenInfoPanel;
			if (panel == null)
				panel = UICreate.createGameObject(DataUtils.getMainUIGo).AddComponent(type) as FubenInfoPanel;
			panel.setLeftTime(msg.left_sec);
			return;
		}
		if (ZhuXianInfoPanel.instance == null)
			UICreate.create<ZhuXianInfoPanel>(DataUtils.getMainUIGo, 0, 0);
		// instance is read right after create, so this depends on the new panel having set it.
		ZhuXianInfoPanel.instance.setData(msg);
	}

	private void rMonsterUpdate(object evt)
	{
		// Pushes are ignored while no ZhuXianInfoPanel exists, and they are decoded only when one
		// does.
		if (ZhuXianInfoPanel.instance != null)
			ZhuXianInfoPanel.instance.updateMonster(body<Proto80400902>(evt));
	}

	private void rReliveUpdate(object evt)
	{
		if (ZhuXianInfoPanel.instance != null)
			ZhuXianInfoPanel.instance.updateReveive(body<Proto80400903>(evt));
	}
	#endregion

	#region 结算与翻牌
	// 副本结束：剧情副本接着剧情；有星为通关（结算面板），没有星为失败
	private void rFubenOver(object evt)
	{
		Proto80400906 msg = body<Proto80400906>(evt);
		// Checked in order: a running DramaExeFuben3 takes the result first, then a pending
		// DramaExeFubenEffect, and only then the star level.
		if (DramaExeFuben3.instance != null)
		{
			DramaExeFuben3.instance.fubenOver();
			return;
		}
		if (DramaExeFubenEffect.check())
		{
			DramaExeFubenEffect effect = new DramaExeFubenEffect();
			effect.data = msg;
			effect.start();
			return;
		}
		// A star_level of 3 opens a new result popup; 0 or a negative value shows the fail popup.
		if (msg.star_level > 0)
		{
			// A new GameObject is made for every result.
			FuBenOverPopup popup = new GameObject("FuBenOverPopup").AddComponent<FuBenOverPopup>();
			popup.setData(msg);
			popup.show();
		}
		else
			FubenFailPopup.getInstance().show();
	}

	public void sTurnCard(int index)
	{
		Proto10400910 msg = new Proto10400910();
		msg.index = index;
		con.sendMsg<Proto10400910>(msg);
	}

	private void rTurnCard(object evt)
	{
		// Error replies produce no notification, so the listener gets nothing.
		if (ok(evt))
			SendNotification("rTurnCard", body<Proto50400910>(evt));
	}

	public void sFubenList()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10400918));
	}

	// 副本剩余次数：记进副本配置（left、left_buy_times）
	private void rFubenList(object evt)
	{
		Proto50400918 msg = body<Proto50400918>(evt);
		Dictionary<string, object> config = ConfigManager.getInstance().getMiniJson("fuben") as Dictionary<string, object>;
		// Counts are written into the dictionaries from getMiniJson("fuben") under the script_sort
		// key; for example, 101 updates entry "101". Sorts without a config entry are skipped here
		// but still passed on in the notification.
		foreach (ProtoScriptTimes times in msg.script_list)
		{
			Dictionary<string, object> fuben = JsonUtil.getMiniObject(config, times.script_sort.ToString()) as Dictionary<string, object>;
			if (fuben == null)
				continue;
			fuben["left"] = times.left_times;
			fuben["left_buy_times"] = times.left_buy_times;
		}
		SendNotification("rFubenList", msg);
	}
	#endregion

	#region 斩妖副本
	public void sFubenChapter()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10400904));
	}

	private void rFubenChapter(object evt)
	{
		if (ok(evt))
			SendNotification("rFubenChapter", body<Proto50400904>(evt).max_piece);
	}

	public void sFubenZhanyao(int piece)
	{
		Proto10400909 msg = new Proto10400909();
		msg.piece = piece;
		con.sendMsg<Proto10400909>(msg);
	}

	private void rFubenZhanyao(object evt)
	{
		if (ok(evt))
			SendNotification("rFubenZhanyao", body<Proto50400909>(evt));
	}

	public void sZhayaoAwardInfo(int piece)
	{
		Proto10400933 msg = new Proto10400933();
		msg.piece = piece;
		con.sendMsg<Proto10400933>(msg);
	}

	private void rZhayaoAwardInfo(object evt)
	{
		if (ok(evt))
			SendNotification("rZhayaoAwardInfo", body<Proto50400933>(evt));
	}

	public void sFubenTime(int fubenId)
	{
		Proto10400905 msg = new Proto10400905();
		msg.fuben_id = fubenId;
		con.sendMsg<Proto10400905>(msg);
	}

	// 扫荡：提示得到的物品
	private void rFubenTime(object evt)
	{
		if (!ok(evt))
			return;
		string items = "";
		foreach (ProtoItem item in body<Proto50400905>(evt).item_list)
			items += ToolUtil.getItemNameWithColor(MoreUtil.PackVo(item.id.ToString())) + "×" + item.amount + " ";
		OperateAlert.getInstance().show("扫荡获得：" + items.Trim());
	}
	#endregion

	#region 副本次数
	public void sFubenAddTimes(Hashtable info)
	{
		Proto10400908 msg = new Proto10400908();
		// Unboxing needs boxed ints; a missing key unboxes null and throws NullReferenceException.
		msg.fuben_id = (int)info["id"];
		msg.num = (int)info["num"];
		con.sendMsg<Proto10400908>(msg);
	}

	// 买副本次数的价格：购买窗口刷新
	private void rFubenAddTimes(object evt)
	{
		if (!ok(evt))
			return;
		Proto50400908 msg = body<Proto50400908>(evt);
		// The price and limit go into FubenBuyWindow statics whether or not the window is open;
		// only an open window is refreshed here.
		FubenBuyWindow.ServerCost = msg.cost;
		FubenBuyWindow.MaxCanBuyNum = msg.max_num;
		// The title comes from FuBenListWindow.addSelectData, the same selection that
		// sBuyFubenTime reads its fuben id from at send time.
		FubenBuyWindow.MyTitle = JsonUtil.getString(FuBenListWindow.addSelectData, "name");
		if (FubenBuyWindow.instance != null)
			FubenBuyWindow.instance.FreshData();
	}

	public void sBuyFubenTime(int num)
	{
		Proto10400911 msg = new Proto10400911();
		msg.fuben_id = JsonUtil.getInt(FuBenListWindow.addSelectData, "id");
		msg.num = num;
		con.sendMsg<Proto10400911>(msg);
	}

	public void sBuyFubenStrength(int num)
	{
		Proto10400912 msg = new Proto10400912();
		msg.num = num;
		con.sendMsg<Proto10400912>(msg);
	}

	// 买到副本次数：记进副本配置，副本列表刷新
	private void rBuyFubenTime(object evt)
	{
		if (!ok(evt))
		{
			// Failure shows a localized alert instead of a notification.
			OperateAlert.getInstance().show(LanUtil.getValue("102216"));
			return;
		}
		Proto50400911 msg = body<Proto50400911>(evt);
		// Wraps the single result in a one-entry Proto50400918 so "rFubenList" listeners receive
		// the same shape as the full list reply.
		Proto50400918 list = new Proto50400918();
		ProtoScriptTimes times = new ProtoScriptTimes();
		times.script_sort = msg.fuben_id;
		times.left_times = msg.left_times;
		times.left_buy_times = msg.left_buy_times;
		list.script_list.Add(times);
		Dictionary<string, object> fuben = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), msg.fuben_id.ToString()) as Dictionary<string, object>;
		if (fuben != null)
		{
			fuben["left"] = msg.left_times;
			fuben["left_buy_times"] = msg.left_buy_times;
		}
		SendNotification("rFubenList", list);
	}
	#endregion

	#region 死亡与复活
	// 角色死亡：副本里用副本的死亡窗口（可原地复活），别处回复活点
	private void rPlayerDead(object evt)
	{
		Proto80200107 msg = body<Proto80200107>(evt);
		// isDead is set before either death window opens.
		GlobalVar.player.isDead = true;
		// Inside a dungeon the window also gets relive_type; elsewhere it gets only the relive
		// time.
		if (FuBenUtil.isFuben())
			PlayerDeadWindow3.getInstance().showWindow(msg.relive_time, msg.relive_type);
		else
			PlayerDeadWindow.getInstance().showWindow(msg.relive_time);
	}

	private void rPlayerRevive(object evt)
	{
		if (!ok(evt))
			return;
		GlobalVar.player.isDead = false;
		// Both death windows are closed, whichever one is open.
		if (PlayerDeadWindow.instance != null)
			PlayerDeadWindow.instance.destroy();
		if (PlayerDeadWindow3.instance != null)
			PlayerDeadWindow3.instance.destroy();
	}

	private void rKilled(object evt)
	{
		Proto80401102 msg = body<Proto80401102>(evt);
		// When the dungeon death window is not open yet, the data is kept in a static field
		// instead of being dropped; rDeadDrop does the same for drops.
		if (PlayerDeadWindow3.instance != null)
			PlayerDeadWindow3.instance.setKilledData(msg);
		else
			PlayerDeadWindow3.killedData = msg;
	}

	private void rDeadDrop(object evt)
	{
		Proto80400232 msg = body<Proto80400232>(evt);
		if (PlayerDeadWindow3.instance != null)
			PlayerDeadWindow3.instance.setDropData(msg);
		else
			PlayerDeadWindow3.dropData = msg;
	}

	public void sFubenReveiveInfo(int type)
	{
		Proto10400916 msg = new Proto10400916();
		msg.type = type;
		con.sendMsg<Proto10400916>(msg);
	}

	private void rFubenReveiveInfo(object evt)
	{
		// The reply is dropped when the dungeon death window is closed.
		if (ok(evt) && PlayerDeadWindow3.instance != null)
			PlayerDeadWindow3.instance.setData(body<Proto50400916>(evt));
	}

	public void sFubenBuyUse(int type)
	{
		Proto10400907 msg = new Proto10400907();
		msg.type = type;
		con.sendMsg<Proto10400907>(msg);
	}
	#endregion

	#region 剧情副本
	// 进剧情副本，到了副本场景后按副本放剧情
	public void sDramaFubenStart(int fubenId)
	{
		Proto10400913 msg = new Proto10400913();
		msg.fuben_id = fubenId;
		con.sendMsg<Proto10400913>(msg);
		// Only these two fuben ids start a local drama runner, right after sending and without
		// waiting for a reply; other ids only send.
		if (fubenId == 60300)
			new DramaExeFuben2().start();
		else if (fubenId == 60400)
			new DramaExeFuben3().start();
	}

	public void sDramaFubenStep(int step)
	{
		Proto10400914 msg = new Proto10400914();
		msg.step = step;
		con.sendMsg<Proto10400914>(msg);
	}

	// 打完一波：剧情接着走
	private void rDramaFubenWave(object evt)
	{
		// Wave numbers reach the drama only while DramaExeFuben2 is running.
		if (DramaExeFuben2.instance != null)
			DramaExeFuben2.instance.updateState(body<Proto80400914>(evt).wave);
	}
	#endregion
}
