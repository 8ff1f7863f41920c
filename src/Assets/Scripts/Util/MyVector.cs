/*
 * Plain mutable x, y, z holder; the Vector3 constructor copies the three components into the
 * fields.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 一个位置(窗口打开缩放的起点等)
	/// </summary>
	public class MyVector
	{
		public float x;
		public float y;
		public float z;

		public MyVector(float x = 0, float y = 0, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public MyVector(Vector3 v) : this(v.x, v.y, v.z)
		{
		}
	}
}
