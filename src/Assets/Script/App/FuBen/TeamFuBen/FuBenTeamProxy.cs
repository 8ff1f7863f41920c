/*
 * Sends team fuben requests over the default connection and handles team pushes. rTeamInfo
 * rebuilds the player's TeamVo from the pushed member list, then sends rTeamInfo, possibly
 * rFubenSwitch, and rTeamLeftTimes in that order. rTeamAsk opens TeamAlert directly. Only the
 * friend list and newbie list handlers check the error code; the other handlers deserialize
 * without it.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 组队副本：队伍、换副本、准备、进副本、踢人、散队，招募助战，入队邀请与申请
/// </summary>
public class FuBenTeamProxy : Proxy
{
	public static string NAME = "FuBenTeamProxy";
	IConnection con;

	public FuBenTeamProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("80100403", rTeamInfo);
		MsgUtil.addEventListener("80100404", rFubenPrepareUpdate);
		MsgUtil.addEventListener("80100405", rFubenSwitch);
		MsgUtil.addEventListener("50100413", rFubenTeamFriend);
		MsgUtil.addEventListener("50100416", rRecruitNewbie);
		MsgUtil.addEventListener("80100418", rTeamAsk);
	}

	private static T body<T>(object evt) where T : class
	{
		// Deserializes the event body as T, giving null if the result is not a T.
		return MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(T)) as T;
	}

	/// <summary>
	/// 队伍信息：fubenId 为 0 时取自己所在的队伍
	/// </summary>
	public void sFubenTeamInfo(int fubenId)
	{
		Proto10100403 msg = new Proto10100403();
		msg.fuben_id = fubenId;
		con.sendMsg<Proto10100403>(msg);
	}

	// 队伍：记进 teamVo；队员看队长选的副本；各人用过的次数
	private void rTeamInfo(object evt)
	{
		Proto80100403 msg = body<Proto80100403>(evt);
		TeamVo team = PlayerData.getInstance().data.teamVo;
		long me = PlayerData.getInstance().data.roleId;
		// An empty member list means no team, and a player without a team counts as leader.
		team.hasTeam = msg.mems.Count > 0;
		// For example, with members present, leader_id 5 and own roleId 7, isLeager is false.
		team.isLeager = !team.hasTeam || msg.leader_id == me;
		team.team_state = msg.team_state;
		// A new list replaces the old one on every push.
		team.mems = new List<TeamMemVo>();
		foreach (ProtoFBTeamMember m in msg.mems)
		{
			TeamMemVo vo = new TeamMemVo();
			vo.id = m.role_id;
			vo.name = m.name;
			vo.lv = m.lv;
			vo.career = m.career;
			vo.fighting = m.fighting;
			vo.onLine = m.on_line;
			vo.isLeader = m.role_id == msg.leader_id;
			team.mems.Add(vo);
		}
		SendNotification("rTeamInfo");
		// Only a non-leader in a team with a chosen fuben gets rFubenSwitch, and it comes after
		// rTeamInfo.
		if (team.hasTeam && !team.isLeager && msg.fuben_id != 0)
			SendNotification("rFubenSwitch", msg.fuben_id);
		SendNotification("rTeamLeftTimes", msg.use_times);
	}

	public void sFubenSwitch(int fubenId)
	{
		Proto10100405 msg = new Proto10100405();
		msg.fuben_id = fubenId;
		con.sendMsg<Proto10100405>(msg);
	}

	private void rFubenSwitch(object evt)
	{
		SendNotification("rFubenSwitch", body<Proto80100405>(evt).fuben_id);
	}

	/// <summary>
	/// 进副本：data 为 [副本 id, 0 组队 1 世界]
	/// </summary>
	public void sFubenInto(List<int> data)
	{
		Proto10100406 msg = new Proto10100406();
		// Fewer than two entries make the indexing throw.
		msg.fuben_id = data[0];
		msg.type = data[1];
		con.sendMsg<Proto10100406>(msg);
	}

	public void sFubenPrepare(bool ready)
	{
		Proto10100407 msg = new Proto10100407();
		msg.is_ready = ready;
		con.sendMsg<Proto10100407>(msg);
	}

	private void rFubenPrepareUpdate(object evt)
	{
		SendNotification("rFubenPrepareUpdate", body<Proto80100404>(evt));
	}

	public void sExitTeam()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100408));
	}

	// 队长关了队伍窗口（不在副本里）：队伍不再等着进副本
	public void sTeamerCloseWindow()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100409));
	}

	public void sFubenDissolve()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100410));
	}

	public void sTeamOut(long roleId)
	{
		Proto10100411 msg = new Proto10100411();
		msg.role_id = roleId;
		con.sendMsg<Proto10100411>(msg);
	}

	// 在世界频道招募队友
	public void sFubenRecruitAll()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100412));
	}

	// 可邀请的好友
	public void sFubenTeamFriend()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100413));
	}

	private void rFubenTeamFriend(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification("rFubenTeamFriend", body<Proto50100413>(evt).teamers);
	}

	public void sFubenInviteToTeam(long roleId)
	{
		Proto10100414 msg = new Proto10100414();
		msg.role_id = roleId;
		con.sendMsg<Proto10100414>(msg);
	}

	public void sFubenApplyToTeam(List<long> roleIds)
	{
		Proto10100415 msg = new Proto10100415();
		// All the given ids go into one request.
		msg.role_ids.AddRange(roleIds);
		con.sendMsg<Proto10100415>(msg);
	}

	public void sRecruitNewbie(int type)
	{
		Proto10100416 msg = new Proto10100416();
		msg.type = type;
		con.sendMsg<Proto10100416>(msg);
	}

	private void rRecruitNewbie(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			SendNotification("rFubenAvatarList", body<Proto50100416>(evt).roles);
	}

	public void sFubenRecruit(long roleId)
	{
		Proto10100417 msg = new Proto10100417();
		msg.role_id = roleId;
		con.sendMsg<Proto10100417>(msg);
	}

	// 有人邀请自己入队（type 0）或申请入自己的队（type 1）
	private void rTeamAsk(object evt)
	{
		Proto80100418 msg = body<Proto80100418>(evt);
		Hashtable data = new Hashtable();
		data["type"] = msg.type;
		data["id"] = msg.role_id;
		data["name"] = msg.name;
		data["lvl"] = msg.lvl;
		data["fighting"] = msg.fighting;
		TeamAlert.getInstance().showWindow(data);
	}

	/// <summary>
	/// 回复邀请（name 为 sInviteToTeam）或申请（sApplyToTeam）：data 的 type 为按钮名（"0" 拒绝、"1" 同意），id 为对方
	/// </summary>
	public void sAnswer(string name, Hashtable data)
	{
		// type arrives as a button name string and is parsed, so "1" becomes 1. id must be a boxed
		// long, because the cast unboxes it.
		int type = int.Parse((string)data["type"]);
		long roleId = (long)data["id"];
		// Any name other than sInviteToTeam sends the apply answer.
		if (name == "sInviteToTeam")
		{
			Proto10100418 msg = new Proto10100418();
			msg.type = type;
			msg.role_id = roleId;
			con.sendMsg<Proto10100418>(msg);
		}
		else
		{
			Proto10100419 msg = new Proto10100419();
			msg.type = type;
			msg.role_id = roleId;
			con.sendMsg<Proto10100419>(msg);
		}
	}
}
