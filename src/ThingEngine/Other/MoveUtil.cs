using AssemblyCSharp;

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
		return GlobalVar.player != null && !GlobalVar.player.isDead && !GlobalVar.player.isJumping && !GlobalVar.isDramaing;
	}
}
