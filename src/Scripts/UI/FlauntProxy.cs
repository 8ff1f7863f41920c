/*
 * Sends flaunt requests over the default connection and listens for the 50102001 reply. Each
 * successful reply is copied into a FlauntVO (type and message bytes) and sent on as
 * rGetFlauntInfo.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 在聊天频道炫耀物品:发给服务器;服务器回发到频道里的炫耀(类型与物品),炫耀窗口显示它
/// </summary>
public class FlauntProxy : Proxy
{
	public static string NAME = "FlauntProxy";
	IConnection con;

	public FlauntProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50102001", rSendFlaunt);
	}

	public void sSendFlaunt(FlauntSendVO vo)
	{
		Proto10102001 msg = new Proto10102001();
		msg.channel = vo.channel;
		msg.role_id = vo.roleID;
		msg.goods_id = vo.goods_id;
		msg.pack_type = vo.pack_type;
		msg.index = vo.index;
		msg.type = vo.type;
		con.sendMsg<Proto10102001>(msg);
	}

	private void rSendFlaunt(object evt)
	{
		// A nonzero error code drops the reply, so neither notification is sent.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50102001 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50102001)) as Proto50102001;
		FlauntVO vo = new FlauntVO();
		vo.type = msg.type;
		vo.msg = msg.msg;
		// menuOpen goes out before rGetFlauntInfo, so the flaunt window is requested before the
		// data is sent.
		SendNotification("menuOpen", new ModuleParam("flaunt"));
		SendNotification("rGetFlauntInfo", vo);
	}
}
