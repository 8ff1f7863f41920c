/*
 * Sends arena requests on the default connection and copies each reply into AreaUtil's static
 * fields before notifying. The info reply rebuilds listData and bottomData. Reward and fight
 * replies lead to a new info request, so the window redraws from the server's state. A buy-tries
 * reply updates left_times, and a cooldown reply sets left_coolTime to 0. The double-kill push is
 * stored in AreaUtil.doubleSkillVo and passed on.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 竞技场:信息、领奖、买挑战次数、清冷却、挑战;连胜广播
/// </summary>
public class AreaProxy : Proxy
{
	public static string NAME = "AreaProxy";
	IConnection con;

	public AreaProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50101001", rGetAreaInfo);
		// A successful reward reply has no handler of its own; it only requests the info again.
		MsgUtil.addEventListener("50101002", evt => { if (ok(evt)) sGetAreaInfo(); });
		MsgUtil.addEventListener("50101003", rGetAreaTime);
		MsgUtil.addEventListener("50101004", rGetAreaCoolTime);
		MsgUtil.addEventListener("50101005", rAreaFight);
		MsgUtil.addEventListener("80101001", aDoubleKill);
	}

	/// <summary>
	/// Every reply handler except the double-kill push checks this first.
	/// </summary>
	private static bool ok(object evt)
	{
		return ((ByteCode)evt).getErrorCode() == 0;
	}

	private static object body(object evt, System.Type type)
	{
		return MsgUtil.unSerialize(((ByteCode)evt).getBody(), type);
	}

	public void send(int typeId)
	{
		con.sendMsg(new BaseCmd(typeId));
	}

	public void sGetAreaInfo()
	{
		send(10101001);
	}

	private void rGetAreaInfo(object evt)
	{
		if (!ok(evt))
			return;
		Proto50101001 msg = body(evt, typeof(Proto50101001)) as Proto50101001;
		AreaUtil.rank = msg.rank;
		AreaUtil.fighting = msg.fighting;
		AreaUtil.left_times = msg.left_times;
		AreaUtil.left_coolTime = msg.left_cool_time;
		AreaUtil.anima = msg.anima;
		AreaUtil.bind_copper = msg.bind_copper;
		AreaUtil.next_time = msg.next_time;
		// Flags arrive as ints, and only 1 counts as true, here and for is_win and rank_change.
		AreaUtil.have_reward = msg.have_reward == 1;
		AreaUtil.buyTimeGold = msg.buy_gold;
		// Both lists are cleared before they are refilled, so repeated info replies do not pile up
		// entries.
		AreaUtil.listData.Clear();
		foreach (ProtoAreaRole r in msg.role_list)
		{
			AreaVo vo = new AreaVo();
			vo.data = new UsData();
			vo.data.roleId = r.role_id;
			vo.data.nickname = r.name;
			vo.data.career = r.career;
			vo.data.gender = r.sex;
			vo.data.lvl = r.lvl;
			vo.rank = r.rank;
			vo.fighting = r.fighting;
			AreaUtil.listData.Add(vo);
		}
		AreaUtil.bottomData.Clear();
		foreach (ProtoAreaRecord r in msg.record_list)
		{
			AreaBottomVo vo = new AreaBottomVo();
			vo.type = r.type;
			vo.isWin = r.is_win == 1;
			vo.rankChange = r.rank_change == 1;
			vo.name = r.name;
			vo.rank = r.rank;
			vo.passTime = r.pass_time;
			AreaUtil.bottomData.Add(vo);
		}
		SendNotification("rAreaInfo");
	}

	private void rGetAreaTime(object evt)
	{
		if (!ok(evt))
			return;
		AreaUtil.left_times = (body(evt, typeof(Proto50101003)) as Proto50101003).left_times;
		SendNotification("rByTime");
	}

	private void rGetAreaCoolTime(object evt)
	{
		if (!ok(evt))
			return;
		// The reply body is not read; a successful reply just sets the cooldown to zero.
		AreaUtil.left_coolTime = 0;
		SendNotification("rClearCoolTime");
	}

	public void sAreaFight(long roleId)
	{
		Proto10101005 msg = new Proto10101005();
		msg.role_id = roleId;
		con.sendMsg<Proto10101005>(msg);
	}

	//对决结果:显示胜负,刷新窗口
	private void rAreaFight(object evt)
	{
		if (!ok(evt))
			return;
		Proto50101005 msg = body(evt, typeof(Proto50101005)) as Proto50101005;
		AreaUtil.isWin = msg.result == 1;
		AreaUtil.resultRank = msg.rank;
		AreaUtil.rankChange = msg.rank_change;
		AreaUtil.addnima = msg.anima;
		AreaUtil.addExp = msg.exp;
		// The result sound and window come before the info request, so they show while the arena
		// data reloads.
		AudioManager.play(AreaUtil.isWin ? "areako" : "areaYouLose", false);
		AreaKo.getInstance().showWindow(AreaUtil.isWin);
		sGetAreaInfo();
	}

	private void aDoubleKill(object evt)
	{
		Proto80101001 msg = body(evt, typeof(Proto80101001)) as Proto80101001;
		DoubleKillVo vo = new DoubleKillVo();
		vo.winNmae = msg.win_name;
		vo.loseName = msg.lose_name;
		vo.count = msg.count;
		AreaUtil.doubleSkillVo = vo;
		SendNotification("rDoubleKillInfo", vo);
	}
}
