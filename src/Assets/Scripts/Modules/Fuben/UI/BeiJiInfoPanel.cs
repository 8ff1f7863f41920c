using UnityEngine;

/// <summary>
/// BeiJi 副本的信息面板；副本暂停时倒计时停下
/// </summary>
public class BeiJiInfoPanel : MonoBehaviour
{
	public static BeiJiInfoPanel instance;
	public bool isTimerStop;	//倒计时是否暂停

	public BeiJiInfoPanel()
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
