/*
 * Exposes the live panel through instance, which FubenInfoPanel checks in order to pause its
 * countdown.
 */
using UnityEngine;

/// <summary>
/// 副本通关后再次挑战前的倒计时面板；它在时副本信息不刷新，退出无效
/// </summary>
public class FubenCountDownPanel2 : MonoBehaviour
{
	public static FubenCountDownPanel2 instance;

	public FubenCountDownPanel2()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
