using UnityEngine;

/// <summary>
/// 游戏世界：场景和场景里的物件
/// </summary>
public class GameWorld : MonoBehaviour
{
	public static bool isMapClick = false;	//是否点了地图寻路

	/// <summary>
	/// 离开游戏场景时销毁世界
	/// </summary>
	public void destroy()
	{
		Destroy(gameObject);
	}
}
