using UnityEngine;

/// <summary>
/// 新手引导窗口
/// </summary>
public class NewBieWindow : MonoBehaviour
{
	public static bool isShow = false;	//是否正在显示
	public static int z = 0;				//引导窗口的 z

	void OnEnable()
	{
		isShow = true;
	}

	void OnDisable()
	{
		isShow = false;
	}
}
