/*
 * Sends request codes 11400121 and 11400122 on the "default" connection. The constructor registers
 * listeners for the replies 51400121 and 51400122. Replies with a non-zero error code are dropped
 * without notice. The info reply is repacked into a Hashtable (hasAward, award, weapon) for
 * "rGetChargeInfo". The award reply turns off the "FirstCharge" function and then sends
 * "rGetChargeAward" with no body.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 首充:首充礼包信息(11400121)与领取(11400122);领取后首充功能关闭,主界面的首充图标换成基金
/// </summary>
public class FirstChargeProxy : Proxy
{
	public static string NAME = "FirstChargeProxy";
	private IConnection con;

	public FirstChargeProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400121", rGetChargeInfo);
		MsgUtil.addEventListener("51400122", rGetChargeAward);
	}

	public void sGetChargeInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400121));
	}

	private void rGetChargeInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400121 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400121)) as Proto51400121;
		Hashtable data = new Hashtable();
		data["hasAward"] = msg.has_award;
		data["award"] = msg.award;
		data["weapon"] = msg.weapon;
		SendNotification("rGetChargeInfo", data);
	}

	public void sGetChargeAward()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400122));
	}

	private void rGetChargeAward(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		MainWinUtil.OpenFunction("FirstCharge", false);
		SendNotification("rGetChargeAward");
	}
}
