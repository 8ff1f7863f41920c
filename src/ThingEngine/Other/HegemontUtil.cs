/*
 * Indexes 1 to 4 take red, blue, green and yellow, then repeat, so 5 is red; 0 or below is white.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 仙盟争霸（场景 30201）：按仙盟序号给名字上色
	/// </summary>
	public class HegemontUtil
	{
		private static readonly Color[] colors = { Color.red, Color.blue, Color.green, Color.yellow };

		public static Color getColorByFactionId(int index)
		{
			return index <= 0 ? Color.white : colors[(index - 1) % colors.Length];
		}
	}
}
