using UnityEngine;

/// <summary>
/// 情侣副本的信息面板；副本暂停时倒计时停下
/// </summary>
public class CoupleInfoPanel : MonoBehaviour
{
	public static CoupleInfoPanel instance;
	public bool isTimerStop;	//倒计时是否暂停

	public CoupleInfoPanel()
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
