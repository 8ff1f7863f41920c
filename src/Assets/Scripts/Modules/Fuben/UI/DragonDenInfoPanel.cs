using UnityEngine;

/// <summary>
/// 龙穴副本的信息面板；副本暂停时倒计时停下
/// </summary>
public class DragonDenInfoPanel : MonoBehaviour
{
	public static DragonDenInfoPanel instance;
	public bool isTimerStop;	//倒计时是否暂停

	public DragonDenInfoPanel()
	{
		instance = this;
	}

	public void stopTimer()
	{
		isTimerStop = true;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
