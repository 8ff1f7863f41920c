using UnityEngine;

/// <summary>
/// 灵兽副本的信息面板；副本暂停时倒计时停下
/// </summary>
public class SpiritBeastInfoPanel : MonoBehaviour
{
	public static SpiritBeastInfoPanel instance;
	public bool isTimerStop;	//倒计时是否暂停

	public SpiritBeastInfoPanel()
	{
		instance = this;
	}

	public void stopTimer()
	{
		isTimerStop = true;
	}

	public void startTimer()
	{
		isTimerStop = false;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
