/*
 * The constructor takes the default connection and registers one listener per reply. Each s method
 * sends a request. Each r handler drops a reply whose error code is not 0, deserialises the body
 * and forwards it as a notification of the same name, which TreasureMediator handles. Records are
 * forwarded as the bare record_list.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 宝箱:面板信息(花费)、开宝箱(1 单抽 2 十连 3 五十连,可免费单抽)、开宝箱记录
/// </summary>
public class TreasureProxy : Proxy
{
	public static string NAME = "TreasureProxy";
	IConnection con;

	public TreasureProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400902", rTreasurePanelInfo);
		MsgUtil.addEventListener("51400903", rDrawTreasure);
		MsgUtil.addEventListener("51400904", rTreasureRecord);
	}

	public void sTreasurePanelInfo()
	{
		con.sendMsg(new BaseCmd(11400902));
	}

	private void rTreasurePanelInfo(object evt)
	{
		// A failed reply sends no notification, so the window keeps its old data.
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		SendNotification("rTreasurePanelInfo", MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400902)));
	}

	public void sDrawTreasure(int type, bool free)
	{
		Proto11400903 msg = new Proto11400903();
		msg.type = type;
		msg.free = free ? 1 : 0;
		con.sendMsg<Proto11400903>(msg);
	}

	private void rDrawTreasure(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		SendNotification("rDrawTreasure", MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400903)));
	}

	public void sTreasureRecord()
	{
		con.sendMsg(new BaseCmd(11400904));
	}

	private void rTreasureRecord(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto51400904 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400904)) as Proto51400904;
		SendNotification("rTreasureRecord", msg.record_list);
	}
}
