/*
 * Sends the marriage requests and handles their replies. The info reply sets MarryUtil.isMarried
 * and sends rJieYuanInfo, which the mediator passes to the window; a keepsake upgrade triggers a
 * fresh info request, and divorce clears the marriage state and sends a menuOpen notification.
 * Replies with a non-zero error code are ignored.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 婚姻:结缘信息(是否已婚、信物)、信物升级、离婚、求婚与补办婚礼(天赐良缘)、送花
/// </summary>
public class MarriageProxy : Proxy
{
	public const string NAME = "MarriageProxy";
	IConnection con;

	public MarriageProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("50101407", rJieYuanInfo);
		MsgUtil.addEventListener("50101408", rUpgradeKeepsake);
		MsgUtil.addEventListener("50101409", rDivorce);
		MsgUtil.addEventListener("50101405", rGiveFlower);
	}

	public void sJieYuanInfo()
	{
		con.sendMsg(new BaseCmd(10101407));
	}

	private void rJieYuanInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50101407 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101407)) as Proto50101407;
		// Married means a non-zero partner_id.
		MarryUtil.isMarried = msg.partner_id != 0;
		SendNotification("rJieYuanInfo", msg);
	}

	public void sUpgradeKeepsake()
	{
		con.sendMsg(new BaseCmd(10101408));
	}

	//信物升级后重新取结缘信息
	private void rUpgradeKeepsake(object evt)
	{
		// Re-requesting info makes the window show the upgraded keepsake.
		if (((ByteCode)evt).getErrorCode() == 0)
			sJieYuanInfo();
	}

	public void sDivorce()
	{
		con.sendMsg(new BaseCmd(10101409));
	}

	private void rDivorce(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		MarryUtil.isMarried = false;
		// Clears the keepsake together with the married flag so no stale keepsake is read.
		MarryUtil.keepsakeId = 0;
		// Sends a menuOpen notification for the "marriage" module right after the state is reset.
		SendNotification("menuOpen", new ModuleParam("marriage", 0, 2));
	}

	/// <summary>
	/// No reply listener for this request is registered here.
	/// </summary>
	public void sRequestMarryType(int type)
	{
		Proto10101401 msg = new Proto10101401();
		msg.type = type;
		con.sendMsg<Proto10101401>(msg);
	}

	public void sMendMarry(int type)
	{
		Proto10101402 msg = new Proto10101402();
		msg.type = type;
		con.sendMsg<Proto10101402>(msg);
	}

	public void sGiveFlower(Hashtable param)
	{
		Proto10101405 msg = new Proto10101405();
		// Unboxing needs exact types: "id" must hold a long and "item" an int, or the cast throws.
		msg.role_id = (long)param["id"];
		msg.item_id = (int)param["item"];
		con.sendMsg<Proto10101405>(msg);
	}

	private void rGiveFlower(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		// Shows a confirmation, then sends menuOpen for the flower choice window.
		OperateAlert.getInstance().show(LanUtil.getValue(110380));
		SendNotification("menuOpen", new ModuleParam("chooseFlowerWindow", 0, 2));
	}
}
