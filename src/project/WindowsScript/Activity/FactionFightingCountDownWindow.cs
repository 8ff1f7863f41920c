/*
 * A singleton countdown window. showWindow sets the seconds, shows the window and starts a
 * one-second repeating tick that redraws the label. When the count reaches zero the tick destroys
 * the window and clears the singleton.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 天地宝库匹配到对手后进入对决的倒计时
/// </summary>
public class FactionFightingCountDownWindow : Window
{
	public static FactionFightingCountDownWindow instance;

	private UILabel timeLabel;
	private int leftTime;

	public static FactionFightingCountDownWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("FactionFightingCountDownWindow");
			instance = go.AddComponent<FactionFightingCountDownWindow>();
		}
		return instance;
	}

	protected override void OnStart()
	{
		setSize(400, 200);
		timeLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 22);
		timeLabel.name = "timeLabel";
		timeLabel.pivot = UIWidget.Pivot.Center;
		timeLabel.transform.localPosition = new Vector3(200, -90, 0);
		timeLabel.depth = 2;
		setText();
	}

	public void showWindow(int time)
	{
		leftTime = time;
		show();
		setText();
		// Cancels any running tick first, so calling showWindow again never leaves two timers
		// running.
		CancelInvoke("countDown");
		InvokeRepeating("countDown", 1, 1);
	}

	private void countDown()
	{
		// Pre-decrement: starting at 3, the first two ticks show 2 and 1, and the third tick
		// destroys the window.
		if (--leftTime <= 0)
			destroy();
		else
			setText();
	}

	private void setText()
	{
		if (timeLabel != null)
			timeLabel.text = string.Format(LanUtil.getValue("100820"), leftTime);
	}

	public override void destroy()
	{
		CancelInvoke("countDown");
		instance = null;
		base.destroy();
	}
}
