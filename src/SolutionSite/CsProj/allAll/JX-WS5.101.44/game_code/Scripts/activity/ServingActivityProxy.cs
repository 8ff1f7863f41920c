/*
 * Sends activity requests over the default connection and handles their replies, each
 * Proto114000xx request answered by the listener registered in the constructor for code 514000xx.
 * A panel-info request records which of five activity types is open. getWindow uses that recorded
 * type to route every reply to the matching window, and a reply is dropped when getWindow returns
 * null or the error code is nonzero.
 */
using System.Collections;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 开服/合服/跨服/日常/节日活动:子活动列表、子活动内容、领奖
/// </summary>
public class ServingActivityProxy : Proxy
{
	public const string NAME = "ServingActivityProxy";
	IConnection con;
	/// <summary>
	/// Only sGetActivityPanelInfo sets this, and the opening and award replies reuse it, so panel
	/// info must be requested first.
	/// </summary>
	private int type;		//当前打开的活动面板

	public ServingActivityProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400007", rOpenActivity);
		MsgUtil.addEventListener("51400008", rGetActivityAward);
		MsgUtil.addEventListener("51400009", rGetActivityPanelInfo);
	}

	public void sGetActivityPanelInfo(int type)
	{
		this.type = type;
		Proto11400009 msg = new Proto11400009();
		msg.type = type;
		con.sendMsg<Proto11400009>(msg);
	}

	private void rGetActivityPanelInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			Proto51400009 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400009)) as Proto51400009;
			ServingActivityBaseWindow win = getWindow();
			if (win != null)
			{
				// 窗口建好后先隐藏,活动列表到了才显示
				win.gameObject.SetActive(true);
				win.setActivityButtonsInfo(msg);
			}
		}
	}

	public void sOpenActivity(int actIndex)
	{
		Proto11400007 msg = new Proto11400007();
		msg.act_index = actIndex;
		con.sendMsg<Proto11400007>(msg);
	}

	private void rOpenActivity(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			Proto51400007 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400007)) as Proto51400007;
			if (getWindow() != null && msg.act_info != null)
				getWindow().setPanelInfo(msg.act_info);
		}
	}

	public void sGetActivityAward(Hashtable ht)
	{
		Proto11400008 msg = new Proto11400008();
		// Each key must be present and hold a boxed int, or the unboxing cast throws.
		msg.act_index = (int)ht["act_index"];
		msg.reward_index = (int)ht["reward_index"];
		msg.reward_count = (int)ht["reward_count"];
		con.sendMsg<Proto11400008>(msg);
	}

	private void rGetActivityAward(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0)
		{
			Proto51400008 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400008)) as Proto51400008;
			if (getWindow() != null)
				getWindow().rDrawActivityAward(msg);
		}
	}

	private ServingActivityBaseWindow getWindow()
	{
		// Types 1 to 5 map to the open, combine, span, daily and festival windows. getInstance is
		// called only after isOpen reports that the window exists, and any other type yields null.
		switch (type)
		{
		case 1:
			if (OpenSAWindow.isOpen()) return OpenSAWindow.getInstance();
			break;
		case 2:
			if (CombineSAWindow.isOpen()) return CombineSAWindow.getInstance();
			break;
		case 3:
			if (SpanSAWindow.isOpen()) return SpanSAWindow.getInstance();
			break;
		case 4:
			if (DailySAWindow.isOpen()) return DailySAWindow.getInstance();
			break;
		case 5:
			if (FestivalSAWindow.isOpen()) return FestivalSAWindow.getInstance();
			break;
		}
		return null;
	}
}
