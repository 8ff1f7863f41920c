using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 游戏世界：场景和场景里的物件
/// </summary>
public class GameWorld : MonoBehaviour
{
	public static bool isMapClick = false;	//是否点了地图寻路

	// 看游戏世界的摄像机
	public static Camera main_camera;

	void Awake()
	{
		main_camera = gameObject.AddComponent<Camera>();
	}

	/// <summary>
	/// 自己的角色进入场景（角色模型在 roles 下），场景的出口和 NPC 站进来
	/// </summary>
	void Start()
	{
		GlobalVar.player.data.category = "roles";
		GlobalVar.player.initBody();
		ThingUtil.enterScene(PlayerData.getInstance().data.sceneId);
	}

	/// <summary>
	/// 自己走到场景里的点
	/// </summary>
	public void moveTo(Vector2 pos)
	{
		GlobalVar.player.moveToObject(pos, RolePlayer.SCENE);
	}

	/// <summary>
	/// 离开游戏场景时销毁世界
	/// </summary>
	public void destroy()
	{
		Destroy(gameObject);
	}
}
