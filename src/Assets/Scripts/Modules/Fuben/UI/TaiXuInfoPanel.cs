using UnityEngine;

/// <summary>
/// 太虚副本的信息面板；副本暂停时倒计时停下
/// </summary>
public class TaiXuInfoPanel : MonoBehaviour
{
	public static TaiXuInfoPanel instance;
	public bool isTimerStop;	//倒计时是否暂停

	public TaiXuInfoPanel()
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
