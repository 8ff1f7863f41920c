/*
 * Builds NGUI markup strings: Color("hi", yellow) gives "[ffee02]hi[-]" and blod("hi") gives
 * "[b]hi[/b]".
 */
using UnityEngine;

/// <summary>
/// 文字的颜色、粗体标记(NGUI 的 [rrggbb]…[-]、[b]…[/b])和常用字色
/// </summary>
public class HtmlUtil
{
	public static string yellow = "ffee02";
	public static Color fontBule = new Color32(0, 174, 255, 255);

	public static string Color(string text, string color)
	{
		return "[" + color + "]" + text + "[-]";
	}

	public static string blod(string text)
	{
		return "[b]" + text + "[/b]";
	}
}
