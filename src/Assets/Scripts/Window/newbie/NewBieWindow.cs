using UnityEngine;

/// <summary>
/// 新手引导窗口
/// </summary>
public class NewBieWindow : MonoBehaviour
{
	public static bool isShow = false;	//是否正在显示

	void OnEnable()
	{
		isShow = true;
	}

	void OnDisable()
	{
		isShow = false;
	}
}
