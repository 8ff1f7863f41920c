/*
 * Starts a one-second countdown in Awake, destroys itself at zero, and clears instance only if it
 * still points here.
 */
using UnityEngine;

/// <summary>
/// 活动开始前的倒计时提示：_time 秒后开始，每秒减一，到 0 时关闭
/// </summary>
public class ImageOperaAlert : MonoBehaviour
{
	public static ImageOperaAlert instance;

	public int _time;

	void Awake()
	{
		instance = this;
		InvokeRepeating("countDown", 1, 1);
	}

	private void countDown()
	{
		if (--_time <= 0)
			Destroy(gameObject);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
