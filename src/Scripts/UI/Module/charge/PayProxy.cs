/*
 * Asks the game server for its flag with a bodiless 10101201 command and forwards server_flag from
 * the 50101201 reply as rGetServerFlag.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 充值:向游戏服取本服的充值标识(付款时交给SDK,SDK据此把到账通知给这个服)
/// </summary>
public class PayProxy : Proxy
{
	public static string NAME = "PayProxy";
	IConnection con;

	public PayProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50101201", rGetServerFlag);
	}

	public void sGetServerFlag()
	{
		con.sendMsg(new BaseCmd(10101201));
	}

	private void rGetServerFlag(object evt)
	{
		// A reply with an error sends no notification.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50101201 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101201)) as Proto50101201;
		SendNotification("rGetServerFlag", msg.server_flag);
	}
}
