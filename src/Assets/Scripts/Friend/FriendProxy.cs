/*
 * Runs the friend network layer. The s methods send requests on the default connection, and the
 * constructor subscribes one r handler per reply code. Each handler returns early on a nonzero
 * error code. List replies become FriendVO objects tagged with a priority, and are then either
 * cached in PlayerData and announced or only announced. Add and delete replies trigger fresh list
 * requests, so the cached lists are reloaded from the server and never edited locally.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 好友:好友、黑名单、仇人、推荐、附近的名单,查找与加入/删除,体力赠送与领取
/// </summary>
public class FriendProxy : Proxy
{
	public static string NAME = "FriendProxy";
	IConnection con;
	/// <summary>
	/// Set when an add request is sent and read when its reply arrives, so each reply acts on the
	/// type of the latest add.
	/// </summary>
	private int addType;	//正在加入的名单类型

	public FriendProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100160", rGoodFriendInfo);
		MsgUtil.addEventListener("50100161", rBlackInfo);
		MsgUtil.addEventListener("50100162", rFoesInfo);
		MsgUtil.addEventListener("50100163", rPowerInfo);
		MsgUtil.addEventListener("50100166", rFriendPushInfo);
		MsgUtil.addEventListener("50100167", rFindFriend);
		MsgUtil.addEventListener("50100168", rAddFriendToList);
		MsgUtil.addEventListener("50100169", rDelFriend);
		MsgUtil.addEventListener("50100170", rDelBlack);
		MsgUtil.addEventListener("50100171", rGoToFoe);
		MsgUtil.addEventListener("50100172", rNearInfo);
	}

	public void sGoodFriendInfo()
	{
		// Requests that carry no fields are sent as a bare command code.
		con.sendMsg<BaseCmd>(new BaseCmd(10100160));
	}

	public void sBlackInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100161));
	}

	public void sFoesInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100162));
	}

	public void sFriendPushInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100166));
	}

	public void sNearInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(10100172));
	}

	public void sSendPower(long id)
	{
		Proto10100164 msg = new Proto10100164();
		msg.role_id = id;
		con.sendMsg<Proto10100164>(msg);
	}

	// type:1 一键领取 0 一键赠送
	public void sAutoPower(int type)
	{
		Proto10100165 msg = new Proto10100165();
		msg.type = type;
		con.sendMsg<Proto10100165>(msg);
	}

	public void sFindFriend(string name)
	{
		Proto10100167 msg = new Proto10100167();
		msg.name = name;
		con.sendMsg<Proto10100167>(msg);
	}

	public void sAddFriendToList(Hashtable h)
	{
		Proto10100168 msg = new Proto10100168();
		// h must hold a List<long> under "list" and a boxed int under "type", the shape that
		// FriendUtil.addTo builds.
		msg.role_list.AddRange(h["list"] as List<long>);
		msg.type = addType = (int)h["type"];
		con.sendMsg<Proto10100168>(msg);
	}

	public void sDelFriend(List<long> ids)
	{
		Proto10100169 msg = new Proto10100169();
		msg.role_list.AddRange(ids);
		con.sendMsg<Proto10100169>(msg);
	}

	public void sDelBlack(List<long> ids)
	{
		Proto10100170 msg = new Proto10100170();
		msg.role_list.AddRange(ids);
		con.sendMsg<Proto10100170>(msg);
	}

	public void sGoToFoe(long id)
	{
		Proto10100171 msg = new Proto10100171();
		msg.role_id = id;
		con.sendMsg<Proto10100171>(msg);
	}

	private void rGoodFriendInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50100160 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100160)) as Proto50100160;
		// The cached friend list is replaced wholesale. An open popup is refreshed directly here,
		// in addition to the notification.
		PlayerData.getInstance().data.friendList.friendList = toVoList(msg.friend_list, 1);
		SendNotification("rGoodFriendInfo", PlayerData.getInstance().data.friendList.friendList);
		if (FriendPopup.friendPopUp != null)
			FriendPopup.friendPopUp.setData();
	}

	private void rBlackInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50100161 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100161)) as Proto50100161;
		PlayerData.getInstance().data.friendList.blackList = toVoList(msg.friend_list, 3);
		SendNotification("rBlackInfo", PlayerData.getInstance().data.friendList.blackList);
	}

	private void rFoesInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50100162 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100162)) as Proto50100162;
		// Foes and pushed players are not cached; they exist only in the notification body.
		SendNotification("rFoesInfo", toVoList(msg.friend_list, 5));
	}

	private void rPowerInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50100163 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100163)) as Proto50100163;
		// give_times is kept in PowerVO before the whole message is passed on.
		PowerVO.Instance.give_times = msg.give_times;
		SendNotification("rPowerInfo", msg);
	}

	private void rFriendPushInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50100166 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100166)) as Proto50100166;
		SendNotification("rFriendPushInfo", toVoList(msg.friend_list, 4));
	}

	private void rFindFriend(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
		{
			//查无此人
			OperateAlert.getInstance().show(LanUtil.getValue("100034"));
			return;
		}
		Proto50100167 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100167)) as Proto50100167;
		SendNotification("rFindFriend", toVo(msg.friend, 2));
	}

	// 加入成功:刷新加入的名单
	private void rAddFriendToList(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		SendNotification("rAddFriendToList", addType);
		// The friend list is always reloaded after an add. The blacklist is reloaded too when the
		// add went to it, for example type 3 reloads both lists.
		sGoodFriendInfo();
		if (addType == FriendUtil.TYPE_BLACK)
			sBlackInfo();
	}

	private void rDelFriend(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		sGoodFriendInfo();
	}

	private void rDelBlack(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		sBlackInfo();
	}

	// 到仇人身边去
	private void rGoToFoe(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50100171 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100171)) as Proto50100171;
		// Stops hook play, routes to the foe's scene and position, then posts menuOpen for the
		// friend module.
		HookControl.Instance.Stop();
		WorldMapUtil.endPoint = new AutoRouteVO
		{
			absolute = new Vector2(msg.pos_x, msg.pos_y),
			sceneId = msg.scene_id
		};
		WorldMapUtil.moveTo(WorldMapUtil.endPoint, false);
		SendNotification("menuOpen", new ModuleParam("friend", -1, MenuShowIn.MAIN, null));
	}

	private void rNearInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto50100172 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100172)) as Proto50100172;
		PlayerData.getInstance().data.friendList.nearList = toVoList(msg.friend_list, 6);
		// The nearby list is cached and pushed straight to the task-and-team panel when it exists;
		// no notification is sent.
		if (TaskAndTeamPanel.instance != null)
			TaskAndTeamPanel.instance.SetNearData();
	}

	private List<object> toVoList(List<ProtoFriend> list, int priority)
	{
		List<object> result = new List<object>();
		// An empty reply list gives an empty result.
		for (int i = 0; i < list.Count; i++)
			result.Add(toVo(list[i], priority));
		return result;
	}

	// priority:FriendMenu 显示的按钮组
	private FriendVO toVo(ProtoFriend p, int priority)
	{
		// Each list tags its entries with a priority: friends 1, search result 2, blacklist 3,
		// pushed players 4, foes 5 and nearby players 6.
		FriendVO vo = new FriendVO();
		vo.id = p.role_id;
		vo.name = p.name;
		vo.career = p.career;
		vo.lvl = p.lvl;
		vo.factionName = p.faction_name;
		vo.intimacy = p.intimacy;
		// Only the value 1 counts as online; any other value is offline.
		vo.isOnline = p.is_online == 1;
		vo.name_color = p.name_color;
		vo.posX = p.pos_x;
		vo.posY = p.pos_y;
		vo.sceneId = p.scene_id;
		vo.is_give_strength = p.is_give_strength;
		vo.priority = priority;
		return vo;
	}
}
