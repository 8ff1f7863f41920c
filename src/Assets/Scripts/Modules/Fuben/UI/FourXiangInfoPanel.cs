using UnityEngine;

/// <summary>
/// 四象副本的信息面板；副本暂停时倒计时停下
/// </summary>
public class FourXiangInfoPanel : MonoBehaviour
{
	public static FourXiangInfoPanel instance;
	public bool isTimerStop;	//倒计时是否暂停

	public FourXiangInfoPanel()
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
