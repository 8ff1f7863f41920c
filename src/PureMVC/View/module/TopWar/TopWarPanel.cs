/*
 * Keeps one info panel on the main panel. show creates it if needed and always asks for fresh
 * info, and SetData writes the floor, kill count and exploit. GoNextFloorTip runs a one-second
 * countdown in the tip label. close destroys the panel, and OnDestroy clears instance only if it
 * still points to this panel.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 巅峰战场的信息面板(主界面上):当前层、击杀、功勋,进入下一层的倒计时,排行按钮打开排名窗口
/// </summary>
public class TopWarPanel : BasePanel
{
	public static TopWarPanel instance;

	private UILabel lblInfo;
	private UILabel lblTip;
	private int leftSec;

	public static void show()
	{
		if (instance == null)
		{
			instance = UICreate.create<TopWarPanel>(DataUtils.getMainPanelGo, -480, 160);
			instance.name = "TopWarPanel";
		}
		AppFacade.getInstance().SendNotification("sGetTopWarInfo");
	}

	public static void close()
	{
		if (instance != null)
		{
			Destroy(instance.gameObject);
			instance = null;
		}
	}

	protected override void OnStart()
	{
		lblInfo = UICreate.createLabel(gameObject, "", 0, 0, 200, 30, 20);
		lblInfo.name = "lblInfo";
		lblInfo.pivot = UIWidget.Pivot.TopLeft;
		lblTip = UICreate.createLabel(gameObject, "", 0, -90, 200, 30, 20);
		lblTip.name = "lblTip";
		lblTip.color = Color.yellow;
		Button btnRank = UICreate.createButton(gameObject, LanUtil.getValue(107258), 60, -140);
		btnRank.name = "btnRank";
		btnRank.onClick = OnRankClick;
	}

	private void OnRankClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TopWarRank"));
	}

	public void SetData(Proto50401302 msg)
	{
		lblInfo.text = string.Format(LanUtil.getValue(107263), msg.floor, msg.kill_amount, msg.exploit);
	}

	/// <summary>
	/// 进入下一层的倒计时
	/// </summary>
	public void GoNextFloorTip(int sec)
	{
		leftSec = sec;
		// Cancelling first keeps repeated calls from stacking countdowns.
		CancelInvoke("countDown");
		countDown();
		InvokeRepeating("countDown", 1, 1);
	}

	private void countDown()
	{
		if (leftSec <= 0)
		{
			lblTip.text = "";
			CancelInvoke("countDown");
			return;
		}
		// The value is shown and then decremented: with sec 3 the label shows 3 at once, then 2
		// and 1 over the next two seconds, and is cleared and stopped on the third.
		lblTip.text = string.Format(LanUtil.getValue(107264), leftSec--);
	}

	private void OnDestroy()
	{
		// The check keeps a newer panel's instance from being cleared.
		if (instance == this)
			instance = null;
	}
}
