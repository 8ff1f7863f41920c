using System.Collections;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 移动工具
/// </summary>
public class MoveUtil
{
	/// <summary>
	/// 角色现在能否走动：活着、没在跳、没在播剧情
	/// </summary>
	public static bool canMove()
	{
		return GlobalVar.player != null && !GlobalVar.player.isDead && !GlobalVar.player.isJumping && !GlobalVar.isDramaing && DramaControl.getInstance().canMove;
	}

	/// <summary>
	/// 从 start 到 end 的路径（像素点，第一个是 start，最后一个是 end）；没有地图格子数据时直线走，每格一个点
	/// </summary>
	public static ArrayList gotoPoint(Vector2 start, Vector2 end)
	{
		ArrayList path = new ArrayList();
		int cells = Mathf.CeilToInt(Vector2.Distance(start, end) / MapUtil.cellWidth);
		for (int i = 0; i < cells; i++)
			path.Add(Vector2.Lerp(start, end, (float)i / cells));
		path.Add(end);
		return path;
	}
}
