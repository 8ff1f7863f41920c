/*
 * Both requests send a slot index and a name on the default connection. Replies go through body,
 * which shows the alert and returns null on a nonzero error code, leaving the popup open. On
 * success the new name is stored and the popup is destroyed.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 改名卡:角色改名(10100006)、仙盟改名(10100650)。改成了记下新名字(角色的头顶名字、主界面头像跟着刷新)、关掉改名面板;名字不可用时提示
/// </summary>
public class ChangeNameProxy : Proxy
{
	public static string NAME = "ChangeNameProxy";
	IConnection con;

	public ChangeNameProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50100006", rChangeRoleNameByCard);
		MsgUtil.addEventListener("50100650", rRenameFaction);
	}

	// data: 改名卡所在的格子, 新名字
	public void sChangeRoleNameByCard(List<string> data)
	{
		Proto10100006 msg = new Proto10100006();
		// data[0] must be digits; otherwise int.Parse throws FormatException.
		msg.index = int.Parse(data[0]);
		msg.name = data[1];
		con.sendMsg<Proto10100006>(msg);
	}

	private void rChangeRoleNameByCard(object evt)
	{
		Proto50100006 msg = body<Proto50100006>(evt);
		if (msg == null) return;
		PlayerData.getInstance().data.nickname = msg.name;
		GlobalVar.player.updateDisplayName(msg.name);
		SendNotification("refreshRoleData");
		ChangeNamePopUp.getInstance().destroy();
	}

	public void sRenameFaction(List<string> data)
	{
		Proto10100650 msg = new Proto10100650();
		msg.index = int.Parse(data[0]);
		msg.name = data[1];
		con.sendMsg<Proto10100650>(msg);
	}

	private void rRenameFaction(object evt)
	{
		Proto50100650 msg = body<Proto50100650>(evt);
		if (msg == null) return;
		// A faction rename updates only the stored faction name; no refresh notification is sent.
		PlayerData.getInstance().data.factionVo.name = msg.name;
		ChangeNamePopUp.getInstance().destroy();
	}

	// 名字不可用(错误码非 0):提示,面板留着重输
	private static T body<T>(object evt) where T : class
	{
		if (((ByteCode)evt).getErrorCode() != 0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue(100686));
			return null;
		}
		return MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(T)) as T;
	}
}
