using UnityEngine;

/// <summary>
/// 自动寻路的终点
/// </summary>
public class AutoRouteVO
{
	public int sceneId;
	public Vector2 absolute;		//终点坐标
	public int thingId;				//终点的 NPC 或物件
	public int action;				//到达后的动作 RolePlayer.NPC_TALK 等
}
