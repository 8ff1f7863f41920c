/*
 * Sends the sworn-brotherhood requests on the default connection and handles their replies and the
 * server's ask push. The panel reply sets SwornUtil.isSworned and passes the whole message on.
 * Oath-change and wine replies both lead to a new panel request, and a successful parting clears
 * isSworned. The ask push stores the partner names in SwornUtil, then opens the confirm panel if
 * it is not already open.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 结义:询问结义(推送)与同意、结义面板(情谊、誓言、兄弟)、修改誓言、赠送御酒、解除结义、快捷组队、结义任务与宝箱
/// </summary>
public class SwornProxy : Proxy
{
	public const string NAME = "SwornProxy";
	IConnection con;

	public SwornProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("80101701", askSworn);
		MsgUtil.addEventListener("50101702", rOpenSwornPanel);
		// The oath-change and wine replies share one handler because both only need the panel to
		// be requested again.
		MsgUtil.addEventListener("50101703", rRefreshSwornPanel);
		MsgUtil.addEventListener("50101704", rRefreshSwornPanel);
		MsgUtil.addEventListener("50101705", rPartCompany);
		MsgUtil.addEventListener("50101707", rOpenSwornMissionPanel);
	}

	//队长在结义NPC处发起结义,服务器询问每个队员
	private void askSworn(object evt)
	{
		Proto80101701 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80101701)) as Proto80101701;
		// The names are stored before the confirm panel is created.
		SwornUtil.partnerNames = msg.name_list;
		if (SwornConfirmPanel.instance == null)
			UICreate.create<SwornConfirmPanel>(DataUtils.getWindowUIGo).name = "SwornConfirmPanel";
	}

	public void sSworn(bool agree)
	{
		Proto10101701 msg = new Proto10101701();
		msg.agree = agree ? 1 : 0;
		con.sendMsg<Proto10101701>(msg);
	}

	public void sOpenSwornPanel()
	{
		con.sendMsg(new BaseCmd(10101702));
	}

	private void rOpenSwornPanel(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		Proto50101702 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101702)) as Proto50101702;
		// A brother list with one entry counts as not sworn, and two or more count as sworn. The
		// flag is set before the notification, so handlers see the new value.
		SwornUtil.isSworned = msg.brother_list.Count > 1;
		SendNotification("rOpenSwornPanel", msg);
	}

	//誓言改好、御酒送出后,情谊有变,重新取结义面板
	private void rRefreshSwornPanel(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			sOpenSwornPanel();
	}

	public void sChangeOath(string oath)
	{
		Proto10101703 msg = new Proto10101703();
		msg.promise = oath;
		con.sendMsg<Proto10101703>(msg);
	}

	public void sGiveWine(object body)
	{
		Hashtable param = body as Hashtable;
		Proto10101704 msg = new Proto10101704();
		// The Hashtable must hold a boxed long under "id" and a boxed int under "count"; any other
		// boxed type throws on unboxing.
		msg.role_id = (long)param["id"];
		msg.count = (int)param["count"];
		con.sendMsg<Proto10101704>(msg);
	}

	public void sPartCompany()
	{
		con.sendMsg(new BaseCmd(10101705));
	}

	private void rPartCompany(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
			SwornUtil.isSworned = false;
	}

	public void sEasyFormTeam()
	{
		con.sendMsg(new BaseCmd(10101706));
	}

	public void sOpenSwornMissionPanel()
	{
		con.sendMsg(new BaseCmd(10101707));
	}

	private void rOpenSwornMissionPanel(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0)
			return;
		// The deserialized object is sent as the notification body without a cast.
		SendNotification("rOpenSwornMissionPanel", MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50101707)));
	}

	public void sDrawSwornMissionAward(int index)
	{
		Proto10101708 msg = new Proto10101708();
		msg.index = index;
		con.sendMsg<Proto10101708>(msg);
	}
}
