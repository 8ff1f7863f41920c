/*
 * Requests daily task progress and reward claims. The progress reply is deserialized and pushed
 * straight to the DailyTaskWindow module. A successful claim sends a fresh progress request, so
 * the window redraws with the new state.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 每日任务:任务进度与领奖,结果交给开着的每日任务窗口
/// </summary>
public class DailyTaskProxy : Proxy
{
	public static string NAME = "DailyTaskProxy";
	IConnection con;

	public DailyTaskProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400352", rGetDailyTaskInfo);
		MsgUtil.addEventListener("51400353", rGetDailyTaskReward);
	}

	public void sGetDailyTaskInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400352));
	}

	public void sGetDailyTaskReward(int id)
	{
		Proto11400353 msg = new Proto11400353();
		msg.task_id = id;
		con.sendMsg<Proto11400353>(msg);
	}

	private void rGetDailyTaskInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto51400352 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400352)) as Proto51400352;
		// When the window is not open, the progress reply is dropped.
		DailyTaskWindow win = ModuleConfig.getInstance().getModule("DailyTaskWindow") as DailyTaskWindow;
		if (win != null) win.setData(msg);
	}

	// 领奖后重新取进度
	private void rGetDailyTaskReward(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0) sGetDailyTaskInfo();
	}
}
