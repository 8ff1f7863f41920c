/*
 * setLeftTime creates the label on first use and registers onFresh with TimeManager. onFresh
 * decrements leftCount and redraws until the panel is destroyed or the count reaches zero, and
 * then unregisters itself.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 副本信息面板的共同部分：副本剩余时间每秒倒数，副本暂停时倒计时停下，不足一分钟时变红
/// </summary>
public class FubenInfoPanel : MonoBehaviour
{
	public bool isTimerStop;	//倒计时是否暂停
	protected int leftCount;	//剩余秒数
	protected UILabel lblLeftTime;

	public void setLeftTime(int sec)
	{
		leftCount = sec;
		if (lblLeftTime == null)
		{
			lblLeftTime = UICreate.createLabel(gameObject, "", -81, 38, 100, 30, 20);
			lblLeftTime.name = "lblLeftTime";
			ResetColor();
		}
		showLeftTime();
		TimeManager.add(onFresh);
	}

	private void onFresh()
	{
		// this == null uses Unity's destroyed-object comparison.
		if (this == null || leftCount <= 0)
		{
			TimeManager.remove(onFresh);
			return;
		}
		//通关后再次挑战前的倒计时面板在时不刷新
		if (isTimerStop || FubenCountDownPanel2.instance != null)
			return;
		leftCount--;
		showLeftTime();
	}

	private void showLeftTime()
	{
		// 125 seconds shows as 2:05, and the minutes are not padded.
		lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1:D2}", leftCount / 60, leftCount % 60);
		if (leftCount < 60)
			lblLeftTime.color = Color.red;
	}

	public void ResetColor()
	{
		if (lblLeftTime != null)
			lblLeftTime.color = new Color(49f / 255, 221f / 255, 101f / 255);
	}

	public void stopTimer()
	{
		isTimerStop = true;
	}

	public void startTimer()
	{
		isTimerStop = false;
	}
}
