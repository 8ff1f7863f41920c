/*
 * Checks whether a scene point lies within half the screen size, in interface units, of the
 * player's current point.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 当前屏幕看得到的场景范围(以玩家为中心)
	/// </summary>
	public class SceneRange
	{
		/// <summary>
		/// 场景上的点(像素)是否在屏幕内
		/// </summary>
		public static bool isInView(float x, float y)
		{
			Vector2 p = GlobalVar.player._currentPoint;
			return Mathf.Abs(x - p.x) <= GlobalVar.fullScreenWidth / 2 && Mathf.Abs(y - p.y) <= GlobalVar.fullScreenHeight / 2;
		}
	}
}
