using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 场景平面（俯视，xy 平面，像素 y 向下）里的 8 个朝向：0 向右，顺时针每 45 度加 1
	/// </summary>
	public class Direction2D
	{
		public const int COUNT = 8;

		//头顶名字、称号对着镜头
		public static readonly Quaternion TITLE_RATATION = Quaternion.identity;
		//名字旁的图标、仙印背面对着镜头
		public static readonly Quaternion BACK = Quaternion.identity;

		/// <summary>
		/// 从 from 看向 to 的朝向
		/// </summary>
		public static int getDirection(Vector2 from, Vector2 to)
		{
			float angle = Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg;
			int dir = Mathf.RoundToInt(angle / 45f);
			return (dir % COUNT + COUNT) % COUNT;
		}

		/// <summary>
		/// 朝向 dir 时模型绕 z 轴的转角
		/// </summary>
		public static Quaternion getRotation(int dir)
		{
			return Quaternion.Euler(0, 0, -dir * 45f);
		}
	}
}
