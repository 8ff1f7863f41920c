/*
 * Shared static text styles: a default scale, two outline offsets, four colours, and a helper that
 * wraps text in NGUI colour markup.
 */
using UnityEngine;

// 字体常用的大小、描边与颜色
public class FontConfig
{
	public static Vector3 normal_size = Vector3.one;

	public static Vector2 stroke_0 = Vector2.zero;
	public static Vector2 stroke_1 = new Vector2(1, 1);

	public static Color gray = new Color32(128, 128, 128, 255);
	public static Color purple = new Color32(51, 38, 60, 255);
	public static Color purple1 = new Color32(64, 17, 36, 255);
	public static Color itemnameColor = new Color32(30, 15, 0, 255);

	// NGUI 颜色标记: [rrggbb]文字[-]
	public static string makeColorStr(string str, string color)
	{
		// Example: makeColorStr("10", "ff0000") returns "[ff0000]10[-]".
		return "[" + color + "]" + str + "[-]";
	}
}
