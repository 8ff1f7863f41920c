/*
 * Holds a straight-line distance helper that forwards to Vector2.Distance.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 数学小工具
	/// </summary>
	public class MathUtil
	{
		public static float getDistanceByTwoPoint(Vector2 a, Vector2 b)
		{
			return Vector2.Distance(a, b);
		}
	}
}
