using UnityEngine;

/// <summary>
/// 副本信息面板的共同部分：副本暂停时倒计时停下
/// </summary>
public class FubenInfoPanel : MonoBehaviour
{
	public bool isTimerStop;	//倒计时是否暂停

	public void stopTimer()
	{
		isTimerStop = true;
	}

	public void startTimer()
	{
		isTimerStop = false;
	}
}
